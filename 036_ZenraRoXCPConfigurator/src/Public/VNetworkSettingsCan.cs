/*
 * Exposes the CAN part of a device's network settings. It reads and writes the Can sub-object of
 * the shared model settings, but changing the channel replaces the whole Bus instead.
 */
using System.Collections.Generic;
using ZenraRo.XCPConfigurator.Application;
namespace ZenraRo.XCPConfigurator.Public
{
	#region VNetworkSettings

	internal class VNetworkSettingsCan : INetworkSettingsCan
	{
		private Model.VNetworkSettings mNetworkSettings;

		public VNetworkSettingsCan(Model.VNetworkSettings settings)
		{
			this.mNetworkSettings = settings;
		}
	
		#region Channel

		public ushort Channel
		{
			get { return this.mNetworkSettings.Can.Channel; }
			// The getter reads Can.Channel, but the setter looks up the CAN bus with this channel
			// number and assigns it as the device's Bus. If no such bus exists, nothing changes
			// and no error is raised.
			set
			{ 
				VBus bus = VBusListProvider.Instance.GetBus(BusType.CAN, value);
				if(bus != null)
				{
					this.mNetworkSettings.Bus = bus;
				}
			}
		}

		#endregion

		#region RequestId

		public uint RequestId
		{
			get { return this.mNetworkSettings.Can.RequestId; }
			set { this.mNetworkSettings.Can.RequestId = value;}
		}

		#endregion

		#region ResponseId

		public uint ResponseId
		{
			get { return this.mNetworkSettings.Can.ResponseId; }
			set { this.mNetworkSettings.Can.ResponseId = value; }
		}

		#endregion

		#region UseMaxDLC

		public bool UseMaxDLC
		{
			get { return this.mNetworkSettings.Can.UseMaxDlc; }
			set { this.mNetworkSettings.Can.UseMaxDlc = value; }
		}

		#endregion

        #region FixedCanIdList

        public IList<uint> FixedCanIdList
        {
            get { return this.mNetworkSettings.Can.FixedCanIdList; }
        }

        #endregion

        #region UseCanFD

        public bool UseCanFD
        {
            get { return mNetworkSettings.Can.UseCanFD; }
            // The value is kept only when the current bus's transport layer is a CAN FD channel;
            // otherwise false is stored. Set Channel first so that the check uses the intended
            // bus.
            set { mNetworkSettings.Can.UseCanFD = (mNetworkSettings.Bus.TransportLayer.IsCANFDChannel) ? value : false; }
        }

        #endregion
        #region UseBitrateSwitch

        public bool UseBitrateSwitch
        {
            get { return mNetworkSettings.Can.UseBitrateSwitch; }
            // This setter uses the same CAN FD channel check as UseCanFD.
            set { mNetworkSettings.Can.UseBitrateSwitch = (mNetworkSettings.Bus.TransportLayer.IsCANFDChannel) ? value : false; }
        }

        #endregion
        #region IsByteOrderMotorola

        public bool IsByteOrderMotorola
        {
            get { return mNetworkSettings.Can.IsByteOrderMotorola; }
        }

        #endregion
		#region CCPMasterID

		public IList<byte> CCPMasterID
		{
			// The list behind the CcpMasterID value is returned directly.
			get { return mNetworkSettings.Can.CcpMasterID.Value; }
		}

		#endregion
	}

	#endregion
}
