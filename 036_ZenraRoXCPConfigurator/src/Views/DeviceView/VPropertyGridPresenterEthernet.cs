/*
 * Presents the settings of one XCP device on Ethernet as properties for a property grid, reading
 * and writing them through the device object and its Data and NetworkSettings.Ip parts. The
 * constructor builds one sub-presenter for each group of settings and subscribes to three events.
 * The database presenter's replacement event is passed to the inherited HandleDatabaseReplaced.
 * The stack presenter's refresh request and the device data's UpdateSysVarChanged are both
 * re-raised as this class's RefreshRequired. Setters that change the device call
 * VCallbackProvider.Instance.SetDirty, and each ShouldSerializeX/ResetX pair follows the
 * System.ComponentModel naming convention that the grid finds by reflection to show non-default
 * values in bold and to offer a reset. Dispose unhooks the handlers, disposes sub-presenters and
 * nulls the fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Views.DeviceView.General;
using ZenraRo.XCPConfigurator.Utilities;
using ZenraRo.XCPConfigurator.Resource;
using ZenraRo.XCPConfigurator.Application;

namespace ZenraRo.XCPConfigurator.Views.DeviceView
{
  internal class VPropertyGridPresenterEthernet : VPropertyGridPresenter, IDisposable
  {
    /// <summary>
    /// Raised with no arguments when either the Ethernet stack presenter or the device data asks
    /// for the grid to be redrawn; subscribers are expected to re-read the properties.
    /// </summary>
    public event RefreshRequiredHandler RefreshRequired;
    public delegate void RefreshRequiredHandler();

    /// <summary>
    /// Most accessors dereference this field, so it must be non-null from construction until
    /// Dispose, which sets it to null.
    /// </summary>
    VDevice mDevice;

    /// <summary>
    /// Each sub-presenter is shown as an expandable nested entry and owns its own default check and
    /// reset. The public setters below can swap them, but only the instances created in the
    /// constructor carry the event subscriptions that Dispose later removes.
    /// </summary>
    VDatabasePresenter mDatabasePresenter;
    VSeedAndKeyDAQPresenter mSeedAndKeyPresenter;
    VTimestampSettingsPresenter mTimestampSettingsPresenter;
    VParameterListPresenter mParameterPresenter;
    VConnectionAttemptsPresenter mConnectionAttemptsPresenter;
    VDaqTimeoutPresenter mDaqTimeoutPresenter;
    VRamPageSwitchingPresenter mRamPageSwitchingPresenter;
    VPartialIdentifiersPresenter mPartialIdentifiersPresenter;
	VOptionalCommandsPresenter mOptionalCommandsPresenter;
    VAutoConnectPresenter mAutoConnectPresenter;
    VCompatibilityDatatypesPresenter mCompatibilityDatatypesPresenter;
    VDaqConfigurationPresenter mDaqConfigurationPresenter;
    VEthernetStackPresenter mEthernetStackPresenter;

    /// <summary>
    /// The device must already have Data, Data.TimeStampSettings, Data.PageSwitchingData and
    /// NetworkSettings.Ip set. Several presenters are built from these sub-objects rather than from
    /// the device, and any of them being null would throw here.
    /// </summary>
    public VPropertyGridPresenterEthernet(VDevice device)
    {
      this.mDevice = device;

      mDatabasePresenter = new VDatabasePresenter(mDevice);
      // Database replacement events are routed to the base class, so a database swap made inside
      // the nested presenter reaches the shared handling.
      mDatabasePresenter.DatabaseReplaced += new VDatabasePresenter.DatabaseReplacedHandler(mDatabasePresenter_DatabaseReplaced);

      mSeedAndKeyPresenter = new VSeedAndKeyDAQPresenter(mDevice);
      mTimestampSettingsPresenter = new VTimestampSettingsPresenter(mDevice.Data.TimeStampSettings);
      mParameterPresenter = new VParameterListPresenter(mDevice);
      mConnectionAttemptsPresenter = new VConnectionAttemptsPresenter(mDevice);
      mDaqTimeoutPresenter = new VDaqTimeoutPresenter(mDevice);
      mRamPageSwitchingPresenter = new VRamPageSwitchingPresenter(mDevice.Data.PageSwitchingData);
      mPartialIdentifiersPresenter = new VPartialIdentifiersPresenter(mDevice);
      mOptionalCommandsPresenter = new VOptionalCommandsPresenter(mDevice);
      mAutoConnectPresenter = new VAutoConnectPresenter(mDevice);
      mCompatibilityDatatypesPresenter = new VCompatibilityDatatypesPresenter(mDevice);
      mDaqConfigurationPresenter = new VDaqConfigurationPresenter(mDevice);
      mEthernetStackPresenter = new VEthernetStackPresenter(mDevice.NetworkSettings.Ip);
      // The stack presenter cannot redraw the whole grid itself, so its request is relayed through
      // this class's own RefreshRequired.
      mEthernetStackPresenter.RefreshRequired += new VEthernetStackPresenter.RefreshRequiredHandler(mEthernetStackPresenter_RefreshRequired);

      // From this point the device data holds a reference to this presenter until Dispose removes
      // the handler.
      mDevice.Data.UpdateSysVarChanged += new VDeviceData.UpdateOnSysVarChangedHandler(Data_UpdateSysVarChanged);
    }

    #region IDisposable Members

    /// <summary>
    /// No finalizer is declared, so an explicit call is the only route to the cleanup in
    /// Dispose(bool).
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
    }

    protected virtual void Dispose(bool disposing)
    {
      // Unsubscribing needs the same device data instance that was subscribed to; the guard skips
      // the step once mDevice has already been cleared.
      if ((mDevice != null) && (mDevice.Data != null))
      {
        // A new delegate instance is enough to remove the handler, because delegate equality
        // compares the target object and method, not the delegate reference.
        mDevice.Data.UpdateSysVarChanged -= new VDeviceData.UpdateOnSysVarChangedHandler(Data_UpdateSysVarChanged);
      }
      // Clearing the device makes a second Dispose call skip the unsubscribe. Each presenter field
      // below is also nulled after disposal, so repeated calls do nothing further.
      mDevice = null;

      if (mDatabasePresenter != null)
      {
        // The handler is removed before disposal so the disposed presenter keeps no reference back
        // to this object.
        mDatabasePresenter.DatabaseReplaced -= new VDatabasePresenter.DatabaseReplacedHandler(mDatabasePresenter_DatabaseReplaced);
        mDatabasePresenter.Dispose();
        mDatabasePresenter = null;
      }
      if (mSeedAndKeyPresenter != null)
      {
        mSeedAndKeyPresenter.Dispose();
        mSeedAndKeyPresenter = null;
      }
      if (mTimestampSettingsPresenter != null)
      {
        mTimestampSettingsPresenter.Dispose();
        mTimestampSettingsPresenter = null;
      }
      if (mParameterPresenter != null)
      {
        mParameterPresenter.Dispose();
        mParameterPresenter = null;
      }
      if (mConnectionAttemptsPresenter != null)
      {
        mConnectionAttemptsPresenter.Dispose();
        mConnectionAttemptsPresenter = null;
      }
      if (mPartialIdentifiersPresenter != null)
      {
        mPartialIdentifiersPresenter.Dispose();
        mPartialIdentifiersPresenter = null;
      }
      if (mOptionalCommandsPresenter != null)
      {
        mOptionalCommandsPresenter.Dispose();
        mOptionalCommandsPresenter = null;
      }
      if (mAutoConnectPresenter != null)
      {
        mAutoConnectPresenter.Dispose();
        mAutoConnectPresenter = null;
      }
      if (mCompatibilityDatatypesPresenter != null)
      {
        mCompatibilityDatatypesPresenter.Dispose();
        mCompatibilityDatatypesPresenter = null;
      }
      if (mEthernetStackPresenter != null)
      {
        // Removed before disposal for the same reason as the database handler above.
        mEthernetStackPresenter.RefreshRequired -= new VEthernetStackPresenter.RefreshRequiredHandler(mEthernetStackPresenter_RefreshRequired);
        mEthernetStackPresenter.Dispose();
        mEthernetStackPresenter = null;
      }
    }

    #endregion

    /// <summary>
    /// Reads through mDevice, so it is only usable between construction and Dispose.
    /// </summary>
    public bool IsDeviceValid()
    {
      return mDevice.Valid;
    }

    /// <summary>
    /// Only forwards both arguments to the inherited HandleDatabaseReplaced.
    /// </summary>
    void mDatabasePresenter_DatabaseReplaced(VDevice device, string newAbsoluteDatabaseFileName)
    {
      HandleDatabaseReplaced(device, newAbsoluteDatabaseFileName);
    }

    void mEthernetStackPresenter_RefreshRequired()
    {
      // The null check skips raising the event when nothing is subscribed, since invoking a null
      // event throws.
      if (RefreshRequired != null)
      {
        RefreshRequired();
      }
    }

    void Data_UpdateSysVarChanged()
    {
      // Device data changes reach the grid the same way as stack changes, through the single
      // RefreshRequired event.
      if (RefreshRequired != null)
      {
        RefreshRequired();
      }
    }

    // "General" Settings
    [LocalizedCategory("StrDevCatGeneral"), LocalizedDisplayName("StrDevEcuName")] // "Identification", "ECU Qualifier", "Qualifier that identifies the ECU"
    public string ECUQualifier
    {
      get { return mDevice.Name; }
      set { mDevice.Name = value; }
    }

    /// <summary>
    /// Always false, so the grid never shows the name in bold and offers no reset for it.
    /// </summary>
    private bool ShouldSerializeECUQualifier()
    {
      return false;
    }

    [LocalizedCategory("StrDevCatGeneral"), LocalizedDisplayName("StrDevEcuActive")] // "Activation", "Active", "Activate/deactivate XCP communication"
    public bool Active
    {
      get { return mDevice.Data.Active; }
      // Marks the configuration as modified after every assignment, even when the new value equals
      // the old one.
      set { mDevice.Data.Active = value; VCallbackProvider.Instance.SetDirty(); }
    }

    private bool ShouldSerializeActive()
    {
      return false;
    }

    [LocalizedDisplayName("StrDevObserver"), LocalizedCategory("StrDevCatGeneral")] // "Observer", "Observer mode activated/deactivated"
    public bool Observer
    {
      get { return mDevice.Data.Observer; }
      set { mDevice.Data.Observer = value; VCallbackProvider.Instance.SetDirty(); }
    }

    private bool ShouldSerializeObserver()
    {
      return false;
    }

    [LocalizedCategory("StrDevCatGeneral"), LocalizedDisplayName("StrDevStack")]
    public VEthernetStackPresenter Stack
    {
      get { return mEthernetStackPresenter; }
      // The setter replaces the instance that Dispose unsubscribes from.
      set { mEthernetStackPresenter = value; }
    }

    private bool ShouldSerializeStack()
    {
      // Like Database.ShouldSerializeDatabase()
      return false;
    }

    [LocalizedCategory("StrDevCatGeneral"), LocalizedDisplayName("StrDevProtocol")] // "XCP Version", "XCP Protocol Version", "Version of the XCP protocol supported by the ECU" [read-only], "XCP on Can" / "XCP on TCP/IP" / "XCP on UDP" / "XCP on FlexRay"
    public string Protocol
    {
      // No setter, so the grid shows this value read-only.
      get { return mDevice.Data.XcpTypeString; }
    }

    private bool ShouldSerializeProtocol()
    {
      return false;
    }

    [LocalizedCategory("StrDevCatGeneral"), LocalizedDisplayName("StrDevDatabase")]
    public VDatabasePresenter Database
    {
      get { return mDatabasePresenter; }
      set { mDatabasePresenter = value; }
    }

    private bool ShouldSerializeDatabase()
    {
      return false;
    }

    [LocalizedDisplayName("StrDevTransportLayerInstanceName"), LocalizedCategory("StrDevCatGeneral")] // Transport Layer Instance
    public string TransportInstanceName
    {
      // Read-only, taken from the device rather than from its Data.
      get { return mDevice.TransportLayerInstanceName; }
    }

    private bool ShouldSerializeTransportInstanceName()
    {
      return false;
    }

    [LocalizedCategory("StrDevCatProtSettings")]
    [LocalizedDisplayName("StrDevTimeout")] // Timeout
    public string ResponseTimeout
    {
      // Shown as a string so the grid accepts free text; the setter does the number check.
      get { return mDevice.Data.TimeoutT1.ToString(); }
      set
      {
        ulong uResponseTimeout = 0;
        // Text that is not an unsigned 64-bit integer is ignored without an error. For example,
        // "1500" stores 1500 and marks the configuration dirty, while "-5" or "abc" leaves
        // TimeoutT1 unchanged and the grid shows the old value again.
        if (UInt64.TryParse(value, out uResponseTimeout))
        {
          mDevice.Data.TimeoutT1 = uResponseTimeout;
          VCallbackProvider.Instance.SetDirty();
        }
      }
    }

    private bool ShouldSerializeResponseTimeout()
    {
      // True only when the timeout differs from the device default, so the grid bolds edited
      // values and enables reset for them.
      return !(mDevice.Data.TimeoutT1 == mDevice.Data.DefaultTimeoutT1);
    }

    private void ResetResponseTimeout()
    {
      mDevice.Data.TimeoutT1 = mDevice.Data.DefaultTimeoutT1;
      VCallbackProvider.Instance.SetDirty();
    }

    [LocalizedCategory("StrDevCatProtSettings")] // "Protocol Settings" / "Komm. Einstellungen"
    [LocalizedDisplayName("StrDevTCPIPTransport")] // "TCP IP"
    public string TransportLayer
    {
      // Shows the name of the IpType enumeration value, read-only.
      get { return mDevice.NetworkSettings.Ip.IpType.ToString(); }
    }

    private bool ShouldSerializeTransportLayer()
    {
      return false;
    }

    [LocalizedDisplayName("StrDevHost"),LocalizedCategory("StrDevCatProtSettings")] // Host Address of ECU
    public string HostName
    {
      get
      {
        // The getter has a side effect. When the stored host is classified Unknown, it overwrites
        // the host with the loopback address before returning it, without marking the
        // configuration dirty.
        XcpUtilities.HostType hostType = XcpUtilities.GetHostType(mDevice.NetworkSettings.Ip.Host);
        if (hostType == XcpUtilities.HostType.Unknown)
        {
          mDevice.NetworkSettings.Ip.Host = "127.0.0.1";
        }
        return mDevice.NetworkSettings.Ip.Host;
      }
      set
      {
        XcpUtilities.HostType hostType = XcpUtilities.GetHostType(value);
        // Input classified Unknown is dropped, so the stored host keeps its previous value.
        if (hostType != XcpUtilities.HostType.Unknown)
        {
          mDevice.NetworkSettings.Ip.Host = value;
          VCallbackProvider.Instance.SetDirty();
        }
      }
    }

    private bool ShouldSerializeHostName()
    {
      // Compared as strings against DefaultHost, so a differently written but equal address still
      // counts as changed.
      return !(mDevice.NetworkSettings.Ip.Host == mDevice.NetworkSettings.Ip.DefaultHost);
    }

    private void ResetHostName()
    {
      mDevice.NetworkSettings.Ip.Host = mDevice.NetworkSettings.Ip.DefaultHost;
      VCallbackProvider.Instance.SetDirty();
    }

    [LocalizedCategory("StrDevCatProtSettings")] // "Verbindungseinstellungen" / "Protocol Settings"
    [LocalizedDisplayName("StrDevHostType")] // "Host Type"
    public string HostType
    {
      get 
      {
        // Classifies the value through the HostName getter, so reading this property can trigger
        // that getter's loopback replacement first.
        XcpUtilities.HostType hostType = XcpUtilities.GetHostType(HostName);
        if (hostType == XcpUtilities.HostType.IPv4) 
        {
          return "IPv4";
        }
        else if (hostType == XcpUtilities.HostType.IPv6) 
        {
          return "IPv6";
        }
        else if (hostType == XcpUtilities.HostType.ComputerName) 
        {
          return "Computer Name";
        }
        return "Unknown"; 
      }
    }

    private bool ShouldSerializeHostType()
    {
      return false;
    }

    [LocalizedDisplayName("StrDevPort"),LocalizedCategory("StrDevCatProtSettings")] // "Port", "IP Port", "IP Port for e.g. MCD-2 MC connections", "IP Port für z. B. Zugriffe mit MCD-2 MC auf das Steuergerät
    public string Port
    {
      get { return mDevice.NetworkSettings.Ip.Port.ToString(); }
      set
      {
        UInt16 uPort = 0;
        // UInt16 parsing limits ports to 0 through 65535. For example, "70000" or "80a" is ignored
        // and the previous port stays.
        if (UInt16.TryParse(value, out uPort))
        {
          mDevice.NetworkSettings.Ip.Port = uPort;
          VCallbackProvider.Instance.SetDirty();
        }
      }
    }

    private bool ShouldSerializePort()
    {
      return !(mDevice.NetworkSettings.Ip.Port == mDevice.NetworkSettings.Ip.DefaultPort);
    }

    private void ResetPort()
    {
      mDevice.NetworkSettings.Ip.Port = mDevice.NetworkSettings.Ip.DefaultPort;
      VCallbackProvider.Instance.SetDirty();
    }

    // "RAM Pageswitching" in page "General" of the "Device" Feature
    [LocalizedCategory("StrDevCatProtSettings")]
    [LocalizedDisplayName("StrDevPageSwitching")]
    public VRamPageSwitchingPresenter RAMPageSwitching
    {
      get { return mRamPageSwitchingPresenter; }
      set { mRamPageSwitchingPresenter = value; }
    }

    private bool ShouldSerializeRAMPageSwitching()
    {
      // Whether this group is bold depends entirely on the sub-presenter's own IsDefault check.
      return !mRamPageSwitchingPresenter.IsDefault();
    }

    private void ResetRAMPageSwitching()
    {
      mRamPageSwitchingPresenter.Reset();
    }

    [LocalizedDisplayName("StrDevConnectMode"), LocalizedCategory("StrDevCatProtSettings")] // "Connect Mode", "CONNECT mode used to connect to the ECU", Modus", "Verbindungsaufbau Modus
    public string ConnectMode
    {
      get
      {
        // Formats the mode as uppercase hexadecimal with a lowercase "0x" prefix and no padding.
        // For example, 255 shows as "0xFF" and 0 as "0x0".
        return String.Format("0x{0}", Convert.ToString((long)mDevice.Data.ConnectMode, 16).ToUpperInvariant());
      }
      set
      {
        // The lowercase copy is used only to detect the prefix, so both "0x" and "0X" are
        // recognised.
        string hexValue = value.ToLower();
        if (hexValue.StartsWith("0x"))
        {
          // The digits are cut from the original string rather than the lowercase copy. Case does
          // not matter, because hex parsing accepts both letter cases.
          hexValue = value.Substring(2, value.Length - 2);
        }

        UInt32 uiMode = 0;
        // NumberStyles.HexNumber does not accept a "0x" prefix, which is why it is stripped first.
        // Input with no prefix is also read as hex: "1A" and "0x1A" both store 26, and values
        // above 0xFFFFFFFF or non-hex text are ignored.
        if (UInt32.TryParse(hexValue, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uiMode))
        {
          mDevice.Data.ConnectMode = uiMode;
          VCallbackProvider.Instance.SetDirty();
        }
      }
    }

    private bool ShouldSerializeConnectMode()
    {
      // Only a mode different from DefaultConnectMode is bolded and resettable.
      return !(mDevice.Data.ConnectMode == mDevice.Data.DefaultConnectMode);
    }

    private void ResetConnectMode()
    {
      mDevice.Data.ConnectMode = mDevice.Data.DefaultConnectMode;
      VCallbackProvider.Instance.SetDirty();
    }

    [LocalizedCategory("StrDevCatProtSettings"), LocalizedDisplayName("StrDevEPKActive")] // Protocol Settings/Use EPK
    public bool UseEPK
    {
      get { return mDevice.Data.EPKActive; }
      set
      {
        // Stored directly; no other setting depends on this flag here.
        mDevice.Data.EPKActive = value;
        VCallbackProvider.Instance.SetDirty();
      }
    }

    private bool ShouldSerializeUseEPK()
    {
      return !(mDevice.Data.EPKActive == mDevice.Data.DefaultEPKActive);
    }

    private void ResetUseEPK()
    {
      mDevice.Data.EPKActive = mDevice.Data.DefaultEPKActive;
      VCallbackProvider.Instance.SetDirty();
    }

    // "Optional Commands" in page "General" of the "Device" Feature
    [LocalizedDisplayName("StrDevOptionalCommands"), LocalizedCategory("StrDevCatProtSettings")]
    public VOptionalCommandsPresenter OptionalCommands
    {
      get { return mOptionalCommandsPresenter; }
      set { mOptionalCommandsPresenter = value; }
    }

    private bool ShouldSerializeOptionalCommands()
    {
      // Default state and reset are delegated to the optional commands presenter.
      return !mOptionalCommandsPresenter.IsDefault();
    }

    private void ResetOptionalCommands()
    {
      mOptionalCommandsPresenter.Reset();
    }

    [LocalizedDisplayName("StrDevUseTimestamps"), LocalizedCategory("StrDevCatDaqSettings")] // Use Timestamps
    public VTimestampSettingsPresenter UseDAQTimestampOfECU
    {
      get { return mTimestampSettingsPresenter; }
      set { mTimestampSettingsPresenter = value; }
    }

    private bool ShouldSerializeUseDAQTimestampOfECU()
    {
      return !mTimestampSettingsPresenter.IsDefault();
    }

    private void ResetUseDAQTimestampOfECU()
    {
      mTimestampSettingsPresenter.Reset();
    }

    [LocalizedDisplayName("StrDevDaqTimeout"), LocalizedCategory("StrDevCatDaqSettings")] // "DAQ Ending Timeout", "DAQ Ending Timeout in ms", "DAQ Ending Timeout in Millisekunden"
    public VDaqTimeoutPresenter DAQTimeout
    {
      get
      {
        // The presenter re-reads its data on every get, so the grid shows the current timeout even
        // if the device data changed elsewhere.
        mDaqTimeoutPresenter.Refresh();
        return mDaqTimeoutPresenter;
      }
      set { mDaqTimeoutPresenter = value; }
    }

    private bool ShouldSerializeDAQTimeout()
    {
      return !mDaqTimeoutPresenter.IsDefault();
    }

    private void ResetDAQTimeout()
    {
      mDaqTimeoutPresenter.Reset();
    }

    // "Consistent Measurement Data" in page "General" of the "Device" Feature
    [LocalizedCategory("StrDevCatDaqSettings"), LocalizedDisplayName("StrDevConsistency")]
    public VParameterListPresenter ParameterList
    {
      get
      {
        // Refreshed on every read for the same reason as the DAQ timeout presenter.
        mParameterPresenter.Refresh();
        return mParameterPresenter;
      }
      set { mParameterPresenter = value; }
    }

    private bool ShouldSerializeParameterList()
    {
      return !mParameterPresenter.IsDefault();
    }

    private void ResetParameterList()
    {
      mParameterPresenter.Reset();
    }

    // "DAQ Configuration"
    [LocalizedDisplayName("StrDevDaqConfiguration"), LocalizedCategory("StrDevCatDaqSettings")]
    public VDaqConfigurationPresenter DaqConfiguration
    {
      get { return mDaqConfigurationPresenter; }
      set { mDaqConfigurationPresenter = value; }
    }

    private bool ShouldSerializeDaqConfiguration()
    {
      // Default and reset logic live in the DAQ configuration presenter.
      return !mDaqConfigurationPresenter.IsDefault();
    }

    private void ResetDaqConfiguration()
    {
      mDaqConfigurationPresenter.Reset();
    }

    // "CheckDaqLayout" in page "General" of the "Device" Feature (property 'CheckDaqConfiguration')
    [LocalizedDisplayName("StrDevCheckDaqConfiguration"), LocalizedCategory("StrDevCatDaqSettings")]
    public bool CheckDaqConfiguration
    {
      get { return mDevice.Data.CheckDaqConfiguration; }
      set
      {
        mDevice.Data.CheckDaqConfiguration = value;
        VCallbackProvider.Instance.SetDirty();
      }
    }

    private bool ShouldSerializeCheckDaqConfiguration()
    {
      // Bolded only when the flag differs from its device default.
      return !(mDevice.Data.CheckDaqConfiguration == mDevice.Data.DefaultCheckDaqConfiguration);
    }

    private void ResetCheckDaqConfiguration()
    {
      mDevice.Data.CheckDaqConfiguration = mDevice.Data.DefaultCheckDaqConfiguration;
    }

    // "Path to SKsCalDAQ.dll in page "Settings/Security" of the "Device" Feature
    [LocalizedDisplayName("StrDevSKPath"), LocalizedCategory("StrDevCatSecSettings")] // Seed and Key DAQ
    public VSeedAndKeyDAQPresenter SeedAndKey
    {
      get { return mSeedAndKeyPresenter; }
      set { mSeedAndKeyPresenter = value; }
    }

    private bool ShouldSerializeSeedAndKey()
    {
      // The seed and key group is bold when its presenter reports a non-default state.
      return !mSeedAndKeyPresenter.IsDefault();
    }

    private void ResetSeedAndKey()
    {
      mSeedAndKeyPresenter.Reset();
    }

    // "Enable Seed&Key" in page "Settings/Security" of the "Device" Feature
    [LocalizedCategory("StrDevCatSecSettings"), LocalizedDisplayName("StrDevSKActive")]
    public bool UseSeedAndKey
    {
      get { return mDevice.Data.SeedAndKeyActive; }
      set
      {
        mDevice.Data.SeedAndKeyActive = value;
        mDevice.Data.SeedAndKeyCalibrationActive = value; // Always set this at the same time, as GUI does not distinguish between these 2
        VCallbackProvider.Instance.SetDirty();
      }
    }

    /// <summary>
    /// Only SeedAndKeyActive is compared with its default, even though the setter and reset also
    /// change the calibration flag.
    /// </summary>
    private bool ShouldSerializeUseSeedAndKey()
    {
      return !(mDevice.Data.SeedAndKeyActive == mDevice.Data.DefaultSeedAndKeyActive);
    }

    private void ResetUseSeedAndKey()
    {
      // Both flags are restored to their own defaults, which need not be equal, unlike the setter
      // that gives them the same value.
      mDevice.Data.SeedAndKeyActive = mDevice.Data.DefaultSeedAndKeyActive;
      mDevice.Data.SeedAndKeyCalibrationActive = mDevice.Data.DefaultSeedAndKeyCalibrationActive;
      VCallbackProvider.Instance.SetDirty();
    }

    [LocalizedCategory("StrDevCatSecSettings"), LocalizedDisplayName("StrDevSKOnDemand")] // "Settings/Security" / "SeedAndKey On Demand", "Allow use of seed&Key functions in CAPL", "Erlauben, dass die Seed&Key Routinen in CAPL verwendet werden
    public bool SeedAndKeyOnDemand
    {
      get { return mDevice.Data.SKOnDemand; }
      set
      {
        mDevice.Data.SKOnDemand = value;
        VCallbackProvider.Instance.SetDirty();
      }
    }

    private bool ShouldSerializeSeedAndKeyOnDemand()
    {
      // True only when the on-demand flag differs from DefaultSKOnDemand.
      return !(mDevice.Data.SKOnDemand == mDevice.Data.DefaultSKOnDemand);
    }

    private void ResetSeedAndKeyOnDemand()
    {
      mDevice.Data.SKOnDemand = mDevice.Data.DefaultSKOnDemand;
      VCallbackProvider.Instance.SetDirty();
    }

    // AutoConnect" in page "General" of the "Device" Feature
    [LocalizedCategory("StrDevCatConnectionSettings"), LocalizedDisplayName("StrDevAutoConnect")]
    public VAutoConnectPresenter AutoConnect
    {
      get { return mAutoConnectPresenter; }
      set { mAutoConnectPresenter = value; }
    }

    private bool ShouldSerializeAutoConnect()
    {
      // Default and reset are handled by the auto-connect presenter.
      return !mAutoConnectPresenter.IsDefault();
    }

    private void ResetAutoConnect()
    {
      mAutoConnectPresenter.Reset();
    }

    [LocalizedCategory("StrDevCatConnectionSettings"), LocalizedDisplayName("StrDevAutoDisconnect")] // "Connection", "Automatic Disconnect",  "ECU is disconnected in OnStopMeasurement", "Steuergerät  OnStopMeasurement vom XL Driver getrennt"
    public bool AutoDisconnect
    {
      get { return mDevice.Data.AutoDisconnect; }
      set
      {
        mDevice.Data.AutoDisconnect = value;
        VCallbackProvider.Instance.SetDirty();
      }
    }

    private bool ShouldSerializeAutoDisconnect()
    {
      // Bolded only when the flag differs from DefaultAutoDisconnect.
      return !(mDevice.Data.AutoDisconnect == mDevice.Data.DefaultAutoDisconnect);
    }

    private void ResetAutoDisconnect()
    {
      mDevice.Data.AutoDisconnect = mDevice.Data.DefaultAutoDisconnect;
      VCallbackProvider.Instance.SetDirty();
    }

    // "No of Connection Attempts" in page "General" of the "Device" Feature
    [LocalizedCategory("StrDevCatConnectionSettings"), LocalizedDisplayName("StrDevConAttempts")]
    public VConnectionAttemptsPresenter ConnectionAttempts
    {
      get
      {
        // Refreshed before each read so the grid shows the attempt count currently stored.
        mConnectionAttemptsPresenter.Refresh();
        return mConnectionAttemptsPresenter;
      }
      set { mConnectionAttemptsPresenter = value; }
    }

    private bool ShouldSerializeConnectionAttempts()
    {
      return !mConnectionAttemptsPresenter.IsDefault();
    }

    private void ResetConnectionAttempts()
    {
      mConnectionAttemptsPresenter.Reset();
    }

    [LocalizedDisplayName("StrDevAllowReconnect"), LocalizedCategory("StrDevCatConnectionSettings")] // "Allow Reconnect",  "ECU is re-connected in OnResume", "Steuergerät wird bei jedem OnResume an den XL Driver angebunden"
    public bool AllowReconnect
    {
      get { return mDevice.Data.AllowReconnect; }
      set
      {
        mDevice.Data.AllowReconnect = value;
        VCallbackProvider.Instance.SetDirty();
      }
    }

    private bool ShouldSerializeAllowReconnect()
    {
      // Bolded only when the flag differs from DefaultAllowReconnect.
      return !(mDevice.Data.AllowReconnect == mDevice.Data.DefaultAllowReconnect);
    }

    private void ResetAllowReconnect()
    {
      mDevice.Data.AllowReconnect = mDevice.Data.DefaultAllowReconnect;
      VCallbackProvider.Instance.SetDirty();
    }

    [LocalizedCategory("StrDevCatSysVarSettings"), LocalizedDisplayName("StrDevAutoReset")] // "System Variables", "Automatic Reset",  "Status system variables are reset before connect", "Statussystemvariablen am Anfang einer Messung zurückgesetzt"
    public bool AutoSysVarReset
    {
      get { return mDevice.Data.ResetSysVarsToZero; }
      set
      {
        mDevice.Data.ResetSysVarsToZero = value;
        VCallbackProvider.Instance.SetDirty();
      }
    }

    private bool ShouldSerializeAutoSysVarReset()
    {
      // Bolded only when the flag differs from DefaultResetSysVarsToZero.
      return !(mDevice.Data.ResetSysVarsToZero == mDevice.Data.DefaultResetSysVarsToZero);
    }

    private void ResetAutoSysVarReset()
    {
      mDevice.Data.ResetSysVarsToZero = mDevice.Data.DefaultResetSysVarsToZero;
      VCallbackProvider.Instance.SetDirty();
    }

    [LocalizedDisplayName("StrDevUpdateOnSysVarChanged"), LocalizedCategory("StrDevCatSysVarSettings")] // update status sys vars on change
    public bool UpdateOnSysVarChanged
    {
      get { return mDevice.Data.UpdateOnSysVarChanged; }
      set
      {
        // Stored on the device data; the UpdateSysVarChanged event subscribed in the constructor
        // is a separate path that triggers grid refreshes.
        mDevice.Data.UpdateOnSysVarChanged = value;
        VCallbackProvider.Instance.SetDirty();
      }
    }

    private bool ShouldSerializeUpdateOnSysVarChanged()
    {
      // Bolded only when the flag differs from DefaultUpdateOnSysVarChanged.
      return !(mDevice.Data.UpdateOnSysVarChanged == mDevice.Data.DefaultUpdateOnSysVarChanged);
    }

    private void ResetUpdateOnSysVarChanged()
    {
      mDevice.Data.UpdateOnSysVarChanged = mDevice.Data.DefaultUpdateOnSysVarChanged;
      VCallbackProvider.Instance.SetDirty();
    }

    // "GetIdSelector" in page "General" of the "Device" Feature
    [LocalizedCategory("StrDevCatSysVarSettings"), LocalizedDisplayName("StrDevUsePartialIdentifiers")]
    public VPartialIdentifiersPresenter UsePartialIdentifiers
    {
      get { return mPartialIdentifiersPresenter; }
      set { mPartialIdentifiersPresenter = value; }
    }

    private bool ShouldSerializeUsePartialIdentifiers()
    {
      // Default and reset are handled by the partial identifiers presenter.
      return !mPartialIdentifiersPresenter.IsDefault();
    }

    private void ResetUsePartialIdentifiers()
    {
      mPartialIdentifiersPresenter.Reset();
    }

    // "CompatibilityDatatypes" in page "General" of the "Device" Feature
    [LocalizedCategory("StrDevCatSysVarSettings"), LocalizedDisplayName("StrDevCompatibilityDatatypes")]
    public VCompatibilityDatatypesPresenter CompatibilityDatatypes
    {
      get { return mCompatibilityDatatypesPresenter; }
      set { mCompatibilityDatatypesPresenter = value; }
    }

    private bool ShouldSerializeCompatibilityDatatypes()
    {
      // Default and reset are handled by the compatibility datatypes presenter.
      return !mCompatibilityDatatypesPresenter.IsDefault();
    }

    private void ResetCompatibilityDatatypes()
    {
      mCompatibilityDatatypesPresenter.Reset();
    }

	}
}
