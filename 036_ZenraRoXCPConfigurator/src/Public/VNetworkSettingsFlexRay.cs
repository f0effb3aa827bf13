/*
 * Exposes the FlexRay part of a device's network settings. It reads and writes the FlexRay
 * sub-object of the shared model settings, and changing the channel swaps the device's Bus for the
 * matching FlexRay bus.
 */
using System.Collections.Generic;
namespace ZenraRo.XCPConfigurator.Public
{
	#region VNetworkSettingsFlexRay

	internal class VNetworkSettingsFlexRay : INetworkSettingsFlexRay
	{
		private Model.VNetworkSettings mNetworkSettings;

		public VNetworkSettingsFlexRay(Model.VNetworkSettings settings)
		{
			this.mNetworkSettings = settings;
		}
	
		#region Channel

		public ushort Channel
		{
			get { return this.mNetworkSettings.FlexRay.Channel; }
            // The getter reads FlexRay.Channel, but the setter assigns the FlexRay bus found for
            // this channel number. An unknown channel leaves the current bus unchanged and raises
            // no error.
            set { 
			    Application.VBus bus = Application.VBusListProvider.Instance.GetBus(BusType.FlexRay, value);
                if(bus != null)
                {
                    mNetworkSettings.Bus = bus;
                }
            }
		}

		#endregion

		#region Nax

		public uint Nax
		{
			get { return this.mNetworkSettings.FlexRay.Nax; }
			set { this.mNetworkSettings.FlexRay.Nax = value; }
		}

		#endregion

		#region DtoBuffer

		public bool DtoBuffer
		{
			get { return this.mNetworkSettings.FlexRay.DtoBuffer; }
			set { this.mNetworkSettings.FlexRay.DtoBuffer = value; }
		}

		#endregion

		#region MinBufferCount

		public uint MinBufferCount
		{
			get { return this.mNetworkSettings.FlexRay.MinBufferCount; }
			set { this.mNetworkSettings.FlexRay.MinBufferCount = value; }
		}

		#endregion

		#region AdditionalBufferCount

		public uint AdditionalBufferCount
		{
			get { return this.mNetworkSettings.FlexRay.AdditionalBufferCount; }
			set { this.mNetworkSettings.FlexRay.AdditionalBufferCount = value; }
		}

		#endregion

		#region InitialCmdBuffer

		public int InitialCmdBuffer
		{
			get { return this.mNetworkSettings.FlexRay.InitialCmdBuffer; }
			set { this.mNetworkSettings.FlexRay.InitialCmdBuffer = value; }
		}

		#endregion

		#region InitialResBuffer

		public int InitialResBuffer
		{
			get { return this.mNetworkSettings.FlexRay.InitialResBuffer; }
			set { this.mNetworkSettings.FlexRay.InitialResBuffer = value; }
		}

		#endregion

		#region PoolBuffer

		/// <summary>
		/// The model's own list is returned, so callers can add or remove pool buffers directly.
		/// </summary>
		public List<int> PoolBuffer
		{
			get { return this.mNetworkSettings.FlexRay.PoolBuffer; }
		}

		#endregion

		#region HeaderSize

		public int HeaderSize
		{
			// HeaderSize has no setter here and is taken from the model as stored.
			get { return this.mNetworkSettings.FlexRay.HeaderSize; }
		}

        #endregion
    }

    #endregion
}
