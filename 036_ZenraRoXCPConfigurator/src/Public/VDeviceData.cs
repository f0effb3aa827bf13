/*
 * Exposes a device's configuration data from the model through the public device-data interface.
 * The timestamp, network, page-switching and optional-command wrappers and the extended-settings
 * list are each built once in the constructor, and the same objects are returned on every read.
 * Most properties pass straight through to the model. The seed-and-key properties keep the
 * measurement and calibration values equal when the protocol is XCP. ExtendedDatatypes and
 * PartialIdentifiers map onto model fields with different names, and ExtendedDatatypes also
 * inverts the stored flag.
 */
using System.Collections.Generic;
using ZenraRo.XCPConfigurator.Application;
namespace ZenraRo.XCPConfigurator.Public
{
	#region VDeviceData

	internal class VDeviceData : IDeviceData
	{
		private Model.VDeviceData mDeviceData;
        /// <summary>
        /// The protocol type passed to the constructor, not the model's ProtocolType property,
        /// decides whether the seed-and-key setters mirror their values.
        /// </summary>
        private ProtocolType mProtocolType;

		private VTimestampSettings mTimestampSettingsWrapper;
		private VNetworkSettings mNetworkSettingsWrapper;
		private List<IXcpExtSettings> mXcpExtSettingsWrapperList;

        private VPageSwitchingData mPageSwitchingWrapper;
        private VOptionalCommandSettings mOptionalCommandSettingsWrapper;

		#region VDeviceData

		public VDeviceData(ProtocolType protocolType, Model.VDeviceData deviceData)
		{
            this.mProtocolType = protocolType;
			this.mDeviceData = deviceData;

			this.mTimestampSettingsWrapper = new VTimestampSettings(this.mDeviceData.TimeStampSettings);
			this.mNetworkSettingsWrapper = new VNetworkSettings(this.mDeviceData.NetworkSettings);

            // The wrapper list is a snapshot taken at construction. Settings added to the model's
            // ExtendedSettings afterwards do not appear here.
            this.mXcpExtSettingsWrapperList = new List<IXcpExtSettings>();
            foreach (IXcpExtSettings ixcpExtSettings in this.mDeviceData.ExtendedSettings)
            {
                // An entry is skipped when its Type is neither Collection nor Numerical, or when
                // the type tag does not match the entry's actual model class and the cast yields
                // null.
                if (ixcpExtSettings.Type == ExtendedSettingsType.Collection)
                {
                    Model.VXcpExtSettingsCollection collection = ixcpExtSettings as Model.VXcpExtSettingsCollection;
                    if (collection != null)
                    {
                        this.mXcpExtSettingsWrapperList.Add(new VXcpExtSettingsCollection(collection));
                    }
                }
                else if (ixcpExtSettings.Type == ExtendedSettingsType.Numerical)
                {
                    // The cast here is to the model type, as in the Collection branch.
                    Model.VXcpExtSettingsNumerical numerical = ixcpExtSettings as Model.VXcpExtSettingsNumerical;
                    if (numerical != null)
                    {
                        this.mXcpExtSettingsWrapperList.Add(new VXcpExtSettingsNumerical(numerical));
                    }
                }
            }


            this.mPageSwitchingWrapper = new VPageSwitchingData(this.mDeviceData.PageSwitchingData);
			this.mOptionalCommandSettingsWrapper = new VOptionalCommandSettings(this.mDeviceData.OptionalCommandSettings);
		}

		#endregion

		#region XcpType

		public XcpType XcpType
		{
			get { return this.mDeviceData.XcpType; }
		}

		#endregion

        #region XcpVersion

        public XcpVersion XcpVersion
        {
            get { return this.mDeviceData.XcpVersion; }
            set { this.mDeviceData.XcpVersion = value; }
        }

        #endregion

        #region ProtocolType

		public ProtocolType ProtocolType
		{
			get { return this.mDeviceData.ProtocolType; }
		}

		#endregion

		#region XcpTypeString

		public string XcpTypeString
		{
			get { return this.mDeviceData.XcpTypeString; }
		}

		#endregion

		#region AllowReconnect

		public bool AllowReconnect
		{
			get { return this.mDeviceData.AllowReconnect; }
			set { this.mDeviceData.AllowReconnect = value; }
		}

		#endregion

		#region AutoDisconnect

		public bool AutoDisconnect
		{
			get { return this.mDeviceData.AutoDisconnect; }
			set { this.mDeviceData.AutoDisconnect = value; }
		}

		#endregion

		#region PageSwitching

		public IPageSwitching PageSwitching
		{
			get { return this.mPageSwitchingWrapper; }
		}

		#endregion

		#region NumberOfConnects

		public int NumberOfConnects
		{
			get { return this.mDeviceData.NumberOfConnects; }
			set { this.mDeviceData.NumberOfConnects = value; }
		}

		#endregion

		#region AutoConnect

		public bool AutoConnect
		{
			get { return this.mDeviceData.AutoConnect; }
			set { this.mDeviceData.AutoConnect = value; }
		}

		#endregion

		#region AutoConnectDelay

		public uint AutoConnectDelay
		{
			get { return this.mDeviceData.AutoConnectDelay; }
			set { this.mDeviceData.AutoConnectDelay = value; }
		}

		#endregion

		#region ConnectMode

		public uint ConnectMode
		{
			get { return this.mDeviceData.ConnectMode; }
			set { this.mDeviceData.ConnectMode = value; }
		}

		#endregion

		#region SKOnDemand

		public bool SKOnDemand
		{
			get { return this.mDeviceData.SKOnDemand; }
			set { this.mDeviceData.SKOnDemand = value; }
		}

		#endregion

		#region SysVarGenMode

		public uint SysVarGenMode
		{
			get { return this.mDeviceData.SysVarGenMode; }
		}

		#endregion

		#region TimeoutT1

		public ulong TimeoutT1
		{
			get { return this.mDeviceData.TimeoutT1; }
			set { this.mDeviceData.TimeoutT1 = value; }
		}

		#endregion

		#region Active

		public bool Active
		{
            get { return this.mDeviceData.Active;}
			set { this.mDeviceData.Active = value; }
		}

		#endregion

		#region Observer

		public bool Observer
		{
			get { return this.mDeviceData.Observer; }
			set { this.mDeviceData.Observer = value; }
		}

		#endregion

		#region TimeStampSettings

		public ITimestampSettings TimeStampSettings
		{
			get { return this.mTimestampSettingsWrapper; }
		}

		#endregion

		#region ResetSysVarsToZero

		public bool ResetSysVarsToZero
		{
			get { return this.mDeviceData.ResetSysVarsToZero; }
			set { this.mDeviceData.ResetSysVarsToZero = value; }
		}

		#endregion

		#region UpdateOnSysVarChanged

		public bool UpdateOnSysVarChanged
		{
			get { return this.mDeviceData.UpdateOnSysVarChanged; }
			set { this.mDeviceData.UpdateOnSysVarChanged = value; }
		}

		#endregion

		#region NetworkSettings

		public INetworkSettings NetworkSettings
		{
			get { return this.mNetworkSettingsWrapper; }
		}

		#endregion

        #region ExtendedSettings

        /// <summary>
        /// The live wrapper list is returned, so a caller who changes it changes what every later
        /// reader sees.
        /// </summary>
        public List<IXcpExtSettings> ExtendedSettings
        {
            get { return this.mXcpExtSettingsWrapperList; }
        }

        #endregion

        #region SeedAndKeyDll

        public string SeedAndKeyDll
		{
            get { return this.mDeviceData.SeedAndKeyDll; }
			set
			{
                // With XCP, setting the DLL also sets the calibration DLL, so the two stay equal.
                // With any other protocol the two settings are independent.
                this.mDeviceData.SeedAndKeyDll = value;
                if (this.mProtocolType == ProtocolType.XCP)
                {
                    this.mDeviceData.SeedAndKeyDllCalibration = value;
                }
			}
		}

		#endregion

		#region SeedAndKeyActive

		public bool SeedAndKeyActive
		{
            get { return this.mDeviceData.SeedAndKeyActive; }
			set 
			{ 
                // With XCP, this flag and SeedAndKeyCalibrationActive are always written together.
                this.mDeviceData.SeedAndKeyActive = value;
                if (this.mProtocolType == ProtocolType.XCP)
                {
                    this.mDeviceData.SeedAndKeyCalibrationActive = value;
                }
			}
		}

		#endregion

        #region SeedAndKeyDllCalibration

        public string SeedAndKeyDllCalibration
        {
            get { return this.mDeviceData.SeedAndKeyDllCalibration; }
            set
            {
                // This is the reverse mirror of SeedAndKeyDll: with XCP, writing either DLL
                // property updates both.
                this.mDeviceData.SeedAndKeyDllCalibration = value;
                if (this.mProtocolType == ProtocolType.XCP)
                {
                    this.mDeviceData.SeedAndKeyDll = value;
                }
            }
        }

        #endregion

        #region SeedAndKeyCalibrationActive

        public bool SeedAndKeyCalibrationActive
        {
            get { return this.mDeviceData.SeedAndKeyCalibrationActive; }
            set
            {
                // This is the reverse mirror of SeedAndKeyActive, applied only for XCP.
                this.mDeviceData.SeedAndKeyCalibrationActive = value;
                if (this.mProtocolType == ProtocolType.XCP)
                {
                    this.mDeviceData.SeedAndKeyActive = value;
                }
            }
        }

        #endregion

        #region EPKActive

		public bool EPKActive
		{
            get { return this.mDeviceData.EPKActive; }
            set { this.mDeviceData.EPKActive = value; }
		}

		#endregion

		#region OptionalCommandSettings

		public IOptionalCommandSettings OptionalCommandSettings
		{
			get { return this.mOptionalCommandSettingsWrapper; }
		}

		#endregion

        #region DaqTimeout

        public int DaqTimeout
        {
            get { return this.mDeviceData.DaqTimeout; }
            set { this.mDeviceData.DaqTimeout = value; }
        }

        #endregion

		#region PartialIdentifiers

		public bool PartialIdentifiers
		{
            // The public name PartialIdentifiers is stored in the model's HierachicalPartialIds
            // field.
            get { return this.mDeviceData.HierachicalPartialIds;  }
			set { this.mDeviceData.HierachicalPartialIds = value; }
		}

		#endregion

        #region ExtendedDatatypes

        public bool ExtendedDatatypes
		{
            // The model stores the opposite flag, so setting ExtendedDatatypes to true sets
            // CompatibilityDatatypes to false, and the reverse.
            get { return !this.mDeviceData.CompatibilityDatatypes; }
            set { this.mDeviceData.CompatibilityDatatypes = !value; }
		}

        #endregion
    }

    #endregion
}
