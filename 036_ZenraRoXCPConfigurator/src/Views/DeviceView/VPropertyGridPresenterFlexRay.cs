/*
 * Exposes one FlexRay XCP device to a property grid as localized, categorized properties that read
 * from and write to the VDevice passed to the constructor. Simple settings map directly onto
 * fields of the device's Data or NetworkSettings.FlexRay objects. Grouped settings are handed to
 * sub-presenters, which the constructor builds once and binds to the device or to one part of it.
 * Most edits flag the configuration as modified through VCallbackProvider.Instance.SetDirty.
 * Private ShouldSerialize and Reset methods, found by name through the .NET component model
 * convention, report whether a value differs from its default and restore it. Refresh requests
 * from the network presenter or from the device data's sysvar update are passed on through
 * RefreshRequired, and Dispose detaches these handlers and disposes the network, database and
 * several other sub-presenters.
 */
using System;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Views.DeviceView.General;
using ZenraRo.XCPConfigurator.Application;

namespace ZenraRo.XCPConfigurator.Views.DeviceView
{
  // ############################################################################
  //  CLASS
  // ############################################################################

  /// <summary>
  /// View model of the device properties grid (FlexRay version)
  /// </summary>
  internal class VPropertyGridPresenterFlexRay : VPropertyGridPresenter, IDisposable
  {
    // ==========================================================================
    //  PUBLIC
    // ==========================================================================

    /// <summary>
    /// Handler for RefreshRequired events
    /// </summary>
    public delegate void RefreshRequiredHandler();

    /// <summary>
    /// This event is raised when the device is changed and a refresh of dependent views is required
    /// </summary>
    public event RefreshRequiredHandler RefreshRequired;

    // ##########################################################################

    /// <summary>
    /// Device model object constructor
    /// </summary>
    /// <param name="device">The device</param>
    public VPropertyGridPresenterFlexRay(VDevice device)
    {
      // The device must not be null: it is dereferenced at once, and every property later reads
      // through mDevice. The network, timestamp and RAM page switching presenters receive only the
      // part of the device they edit; the others receive the whole device.
      mDevice = device;
      mNetworkPresenter = new VNetworkPresenter(mDevice.NetworkSettings);
      // Subscribing here, and unsubscribing in Dispose, lets network edits that affect other views
      // surface through this class's own RefreshRequired event.
      mNetworkPresenter.RefreshRequired += mNetworkPresenter_RefreshRequired;
      mDatabasePresenter = new VDatabasePresenter(mDevice);
      // A replaced database file reaches HandleDatabaseReplaced through
      // mDatabasePresenter_DatabaseReplaced; Dispose removes this handler before disposing the
      // database presenter.
      mDatabasePresenter.DatabaseReplaced += mDatabasePresenter_DatabaseReplaced;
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

      // Through this subscription the device data holds a reference to this presenter until
      // Dispose removes it, so Dispose should be called once the grid stops showing this device.
      mDevice.Data.UpdateSysVarChanged += Data_UpdateSysVarChanged;
    }

    // ##########################################################################

    /// <summary>
    /// Disposes this presenter
    /// </summary>
    public void Dispose()
    {
      // Public entry point of the dispose pattern; it always passes true.
      Dispose(true);
    }

    // ##########################################################################

    /// <summary>
    /// Disposes this presenter
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      // ReSharper disable once ConditionIsAlwaysTrueOrFalse
      if ((mDevice != null) && (mDevice.Data != null))
      {
        // The handler is removed before mDevice is cleared, because after the next line the device
        // data can no longer be reached to unsubscribe.
        mDevice.Data.UpdateSysVarChanged -= Data_UpdateSysVarChanged;
      }
	  // From here on, every property or method that reads mDevice would dereference null, so
	  // nothing may query this presenter after Dispose. A second Dispose call passes all the null
	  // checks and does nothing.
	  mDevice = null;
      if (mNetworkPresenter != null)
      {
        // The handler is detached first so that nothing the network presenter raises while it is
        // disposed can reach RefreshRequired observers.
        mNetworkPresenter.RefreshRequired -= mNetworkPresenter_RefreshRequired;
        mNetworkPresenter.Dispose();
        // Each field is set to null after disposing, so a repeated Dispose skips it instead of
        // disposing the same presenter twice.
        mNetworkPresenter = null;
      }
      if (mDatabasePresenter != null)
      {
        mDatabasePresenter.DatabaseReplaced -= mDatabasePresenter_DatabaseReplaced;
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
    }

    // ##########################################################################

    public bool IsDeviceValid()
    {
      // Reads through mDevice, so it is only usable before Dispose; the validity itself is decided
      // by the device.
      return mDevice.Valid;
    }

    // ==========================================================================
    //  PRIVATE
    // ==========================================================================

    /// <summary>
    /// NetworkPresenter handler for RefreshRequired events
    /// </summary>
    private void mNetworkPresenter_RefreshRequired()
    {
      // inform external observers that they should refresh their views
      if (RefreshRequired != null)
      {
        // With no subscribers the event is null and the check skips the call. Otherwise each
        // subscriber runs synchronously on the thread that raised the network presenter's event.
        RefreshRequired();
      }
    }

    // ##########################################################################

    /// <summary>
    /// DatabasePresenter handler for DatabaseReplaced events
    /// </summary>
    private void mDatabasePresenter_DatabaseReplaced(VDevice device, string newAbsoluteDatabaseFileName)
    {
      // Passes the device and the new absolute file name on unchanged.
      HandleDatabaseReplaced(device, newAbsoluteDatabaseFileName);
    }

    // ##########################################################################

    /// <summary>
    /// Received when a sysvar has been changed to inform that the device should be refreshed
    /// </summary>
    private void Data_UpdateSysVarChanged()
    {
      // Same notification path as the network handler: a sysvar update on the device data becomes
      // a RefreshRequired event so that dependent views reload.
      if (RefreshRequired != null)
      {
        RefreshRequired();
      }
    }

    // ==========================================================================
    //  VIEW MODEL PROPERTIES
    // ==========================================================================

    #region GENERAL

    /// <summary>
    /// ECU name (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatGeneral"), LocalizedDisplayName("StrDevEcuName")]
    public string ECUQualifier
    {
      // The name is stored on the device object itself rather than on Data.
      get { return mDevice.Name; }
      set { mDevice.Name = value; }
    }

    // ##########################################################################

    private bool ShouldSerializeECUQualifier()
    {
      // Returning false makes the component model treat the value as default, so the grid never
      // shows it as modified. With no ResetECUQualifier it cannot be reset either; every property
      // in this General region behaves the same way.
      return false;
    }

    // ##########################################################################

    /// <summary>
    /// Active state of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatGeneral"), LocalizedDisplayName("StrDevEcuActive")]
    public bool Active
    {
      get { return mDevice.Data.Active; }
      set
      {
        mDevice.Data.Active = value;
        // Marks the configuration as changed on each assignment, even when the new value equals
        // the old one.
        VCallbackProvider.Instance.SetDirty();
      }
    }

    // ##########################################################################

    private bool ShouldSerializeActive()
    {
      return false;
    }

    // ##########################################################################

    /// <summary>
    /// Observer state of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatGeneral"), LocalizedDisplayName("StrDevObserver")]
    public bool Observer
    {
      get { return mDevice.Data.Observer; }
      set
      {
        mDevice.Data.Observer = value;
		    VCallbackProvider.Instance.SetDirty();
      }
    }

    // ##########################################################################

    private bool ShouldSerializeObserver()
    {
      return false;
    }

    // ##########################################################################

    /// <summary>
    /// Network settings of the device (read only)
    /// </summary>
    [LocalizedCategory("StrDevCatGeneral"), LocalizedDisplayName("StrDevNetwork")]
    public VNetworkPresenter Network
    {
      // Returns the presenter created in the constructor unless the setter has replaced it.
      get { return mNetworkPresenter; }
      set { mNetworkPresenter = value; }
    }

    // ##########################################################################

    private bool ShouldSerializeNetwork()
    {
      return false;
    }

    // ##########################################################################

    /// <summary>
    /// Protocol of the device (read only)
    /// </summary>
    [LocalizedCategory("StrDevCatGeneral"), LocalizedDisplayName("StrDevProtocol")]
    public string Protocol
    {
      // There is no setter, so the component model reports this property as read-only.
      get { return mDevice.Data.XcpTypeString; }
    }

    // ##########################################################################

    private bool ShouldSerializeProtocol()
    {
      return false;
    }

    // ##########################################################################

    /// <summary>
    /// Database settings of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatGeneral"), LocalizedDisplayName("StrDevDatabase")]
    public VDatabasePresenter Database
    {
      get { return mDatabasePresenter; }
      set { mDatabasePresenter = value; }
    }

    // ##########################################################################

    private bool ShouldSerializeDatabase()
    {
      return false;
    }

    // ##########################################################################

    /// <summary>
    /// Transport layer instance name of the device (read-only)
    /// </summary>
    [LocalizedCategory("StrDevCatGeneral"), LocalizedDisplayName("StrDevTransportLayerInstanceName")]
    public string TransportInstanceName
    {
      // Also getter-only and therefore read-only; the value comes from the device object, not from
      // Data.
      get { return mDevice.TransportLayerInstanceName; }
    }

    // ##########################################################################

    private bool ShouldSerializeTransportInstanceName()
    {
      return false;
    }

    #endregion

    #region PROTOCOL SETTINGS

    /// <summary>
    /// Response timeout of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatProtSettings"), LocalizedDisplayName("StrDevTimeout")]
    public string ResponseTimeout
    {
      // The timeout is held as a ulong and edited as decimal text.
      get { return mDevice.Data.TimeoutT1.ToString(); }
      set
      {
        ulong timeout = 0;
        // Text that does not parse is ignored: "250" sets 250 and marks the configuration dirty,
        // while "-5", "abc" or anything above ulong.MaxValue fails TryParse and changes neither
        // the timeout nor the dirty state.
        if (ulong.TryParse(value, out timeout))
        {
          mDevice.Data.TimeoutT1 = timeout;
		      VCallbackProvider.Instance.SetDirty();
        }
      }
    }

    // ##########################################################################

    private bool ShouldSerializeResponseTimeout()
    {
      // True only when the timeout differs from DefaultTimeoutT1; the grid uses this to show the
      // value as changed and to offer Reset.
      return (mDevice.Data.TimeoutT1 != mDevice.Data.DefaultTimeoutT1);
    }

    // ##########################################################################

    private void ResetResponseTimeout()
    {
      // Called by the component model when the user resets the entry; it restores the device
      // default and records that change.
      mDevice.Data.TimeoutT1 = mDevice.Data.DefaultTimeoutT1;
	    VCallbackProvider.Instance.SetDirty();
    }

    /// <summary>
    /// NAX of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatProtSettings"), LocalizedDisplayName("StrDevNAX")]
    public string Nax
    {
      // NAX lives in the FlexRay part of the network settings, not in Data, so its default test
      // and reset use DefaultNax from the same object.
      get { return mDevice.NetworkSettings.FlexRay.Nax.ToString(); }
      set
      {
        uint nax = 0;
        // Parsed as an unsigned 32-bit decimal: "4294967295" is accepted, while "4294967296"
        // overflows and "-1" is negative, and both leave NAX unchanged.
        if (uint.TryParse(value, out nax))
        {
          mDevice.NetworkSettings.FlexRay.Nax = nax;
		      VCallbackProvider.Instance.SetDirty();
        }
      }
    }

    // ##########################################################################

    private bool ShouldSerializeNax()
    {
      return (mDevice.NetworkSettings.FlexRay.Nax != mDevice.NetworkSettings.FlexRay.DefaultNax);
    }

    // ##########################################################################

    private void ResetNax()
    {
      mDevice.NetworkSettings.FlexRay.Nax = mDevice.NetworkSettings.FlexRay.DefaultNax;
	    VCallbackProvider.Instance.SetDirty();
    }

    /// <summary>
    /// DTO buffering of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatProtSettings"), LocalizedDisplayName("StrDevDTOBuffering")]
    public bool DtoBuffering
    {
      // Plain boolean mapped onto the FlexRay network settings, so no parsing step is needed.
      get { return mDevice.NetworkSettings.FlexRay.DtoBuffer; }
      set
      {
        mDevice.NetworkSettings.FlexRay.DtoBuffer = value;
		    VCallbackProvider.Instance.SetDirty();
      }
    }

    // ##########################################################################

    private bool ShouldSerializeDtoBuffering()
    {
      return (mDevice.NetworkSettings.FlexRay.DtoBuffer != mDevice.NetworkSettings.FlexRay.DefaultDtoBuffer);
    }

    // ##########################################################################

    private void ResetDtoBuffering()
    {
      mDevice.NetworkSettings.FlexRay.DtoBuffer = mDevice.NetworkSettings.FlexRay.DefaultDtoBuffer;
	    VCallbackProvider.Instance.SetDirty();
    }
    #endregion PROTOCOL SETTINGS

    #region PROTOCOL FEATURES

    /// <summary>
    /// RAM page switching settings of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatProtSettings"), LocalizedDisplayName("StrDevPageSwitching")]
    public VRamPageSwitchingPresenter RAMPageSwitching
    {
      get { return mRamPageSwitchingPresenter; }
      set { mRamPageSwitchingPresenter = value; }
    }

    // ##########################################################################

    private bool ShouldSerializeRAMPageSwitching()
    {
      // The default test is delegated to the sub-presenter, which judges its own settings; a
      // non-default page switching setup is shown as modified.
      return !mRamPageSwitchingPresenter.IsDefault();
    }

    // ##########################################################################

    private void ResetRAMPageSwitching()
    {
      // The reset is left entirely to the sub-presenter, and no SetDirty call follows here.
      mRamPageSwitchingPresenter.Reset();
    }

    /// <summary>
    /// Connect mode of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatProtSettings"), LocalizedDisplayName("StrDevConnectMode")]
    public string ConnectMode
    {
      get
      {
        // Formats as upper-case hex with a 0x prefix: a ConnectMode of 255 gives "ff" from
        // Convert.ToString with base 16 and is shown as "0xFF", while 0 is shown as "0x0".
        return "0x" + Convert.ToString(mDevice.Data.ConnectMode, 16).ToUpperInvariant();
      }
      set
      {
        // Lower-casing first lets the prefix test catch both "0x" and "0X"; the hex parse itself
        // accepts digits in either case.
        string strValue = value.ToLower();
        if (strValue.StartsWith("0x"))
        {
          // Removes the two prefix characters, so "0xFF" becomes "ff"; input without a prefix,
          // such as "1a", is parsed as hex as it stands and gives 26.
          strValue = strValue.Substring(2, strValue.Length - 2);
        }

        uint connectMode = 0;
        // HexNumber with the invariant culture accepts hex digits and surrounding white space, but
        // no sign or prefix. A bare "0x" leaves an empty string, and that, "zz" or a value above
        // 0xFFFFFFFF all fail, leaving ConnectMode as it was.
        if (uint.TryParse(strValue, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out connectMode))
        {
          mDevice.Data.ConnectMode = connectMode;
		      VCallbackProvider.Instance.SetDirty();
        }
      }
    }

    // ##########################################################################

    private bool ShouldSerializeConnectMode()
    {
      // Compared against the device default, so the round trip "0xff" to 255 counts as modified
      // only if 255 is not the default.
      return (mDevice.Data.ConnectMode != mDevice.Data.DefaultConnectMode);
    }

    // ##########################################################################

    private void ResetConnectMode()
    {
      mDevice.Data.ConnectMode = mDevice.Data.DefaultConnectMode;
	    VCallbackProvider.Instance.SetDirty();
    }

    /// <summary>
    /// Use EPK of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatProtSettings"), LocalizedDisplayName("StrDevEPKActive")]
    public bool UseEPK
    {
      get { return mDevice.Data.EPKActive; }
      set
      {
        mDevice.Data.EPKActive = value;
		    VCallbackProvider.Instance.SetDirty();
      }
    }

    // ##########################################################################

    private bool ShouldSerializeUseEPK()
    {
      // Only a difference from DefaultEPKActive shows the entry as modified and makes Reset
      // available.
      return (mDevice.Data.EPKActive != mDevice.Data.DefaultEPKActive);
    }

    // ##########################################################################

    private void ResetUseEPK()
    {
      mDevice.Data.EPKActive = mDevice.Data.DefaultEPKActive;
	    VCallbackProvider.Instance.SetDirty();
    }

    /// <summary>
    /// Optional commands of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatProtSettings"), LocalizedDisplayName("StrDevOptionalCommands")]
    public VOptionalCommandsPresenter OptionalCommands
    {
      get { return mOptionalCommandsPresenter; }
      set { mOptionalCommandsPresenter = value; }
    }

    // ##########################################################################

    private bool ShouldSerializeOptionalCommands()
    {
      // As with the other presenter-backed entries, the sub-presenter alone decides what counts as
      // default.
      return !mOptionalCommandsPresenter.IsDefault();
    }

    // ##########################################################################

    private void ResetOptionalCommands()
    {
      mOptionalCommandsPresenter.Reset();
    }

    #endregion PROTOCOL FEATURES

    #region DAQ SETTINGS

    /// <summary>
    /// DAQ timestamp settings of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatDaqSettings"), LocalizedDisplayName("StrDevUseTimestamps")]
    public VTimestampSettingsPresenter UseDAQTimestampOfECU
    {
      get { return mTimestampSettingsPresenter; }
      set { mTimestampSettingsPresenter = value; }
    }

    // ##########################################################################

    private bool ShouldSerializeUseDAQTimestampOfECU()
    {
      // Whether timestamp settings count as default is decided by the sub-presenter bound to
      // Data.TimeStampSettings.
      return !mTimestampSettingsPresenter.IsDefault();
    }

    // ##########################################################################

    private void ResetUseDAQTimestampOfECU()
    {
      mTimestampSettingsPresenter.Reset();
    }

    /// <summary>
    /// DAQ timeout of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatDaqSettings"), LocalizedDisplayName("StrDevDaqTimeout")]
    public VDaqTimeoutPresenter DAQTimeout
    {
      get
      {
        // Refresh is called on every read, before the grid receives the presenter, so whatever
        // state it updates is current when displayed. ParameterList and ConnectionAttempts follow
        // the same pattern.
        mDaqTimeoutPresenter.Refresh();
        return mDaqTimeoutPresenter;
      }
      set
      {
        mDaqTimeoutPresenter = value;
      }
    }

    // ##########################################################################

    private bool ShouldSerializeDAQTimeout()
    {
      // Unlike the getter, the default test does not refresh the presenter first.
      return !mDaqTimeoutPresenter.IsDefault();
    }

    // ##########################################################################

    private void ResetDAQTimeout()
    {
      mDaqTimeoutPresenter.Reset();
    }

    /// <summary>
    /// Parameters relevant for consistency of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatDaqSettings"), LocalizedDisplayName("StrDevConsistency")]
    public VParameterListPresenter ParameterList
    {
      get
      {
        // Refreshed on each read, like DAQTimeout.
        mParameterPresenter.Refresh();
        return mParameterPresenter;
      }
      set
      {
        mParameterPresenter = value;
      }
    }

    // ##########################################################################

    private bool ShouldSerializeParameterList()
    {
      return !mParameterPresenter.IsDefault();
    }

    // ##########################################################################

    private void ResetParameterList()
    {
      mParameterPresenter.Reset();
    }

    /// <summary>
    /// Min buffer count of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatDaqSettings"), LocalizedDisplayName("StrDevMinBufferCount")]
    public string MinBufferCount
    {
      // The buffer counts are FlexRay network settings that are edited as decimal text.
      get { return mDevice.NetworkSettings.FlexRay.MinBufferCount.ToString(); }
      set
      {
        uint minBufferCount = 0;
        // As with NAX, only text that parses as a uint changes the count and marks the
        // configuration dirty: "8" sets 8, while "8.5" or an empty string is ignored.
        if (uint.TryParse(value, out minBufferCount))
        {
          mDevice.NetworkSettings.FlexRay.MinBufferCount = minBufferCount;
		      VCallbackProvider.Instance.SetDirty();
        }
      }
    }

    // ##########################################################################

    private bool ShouldSerializeMinBufferCount()
    {
      return (mDevice.NetworkSettings.FlexRay.MinBufferCount != mDevice.NetworkSettings.FlexRay.DefaultMinBufferCount);
    }

    // ##########################################################################

    private void ResetMinBufferCount()
    {
      mDevice.NetworkSettings.FlexRay.MinBufferCount = mDevice.NetworkSettings.FlexRay.DefaultMinBufferCount;
	    VCallbackProvider.Instance.SetDirty();
    }

    /// <summary>
    /// Additional buffer count of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatDaqSettings"), LocalizedDisplayName("StrDevAddBufferCount")]
    public string AdditionalBufferCount
    {
      get { return mDevice.NetworkSettings.FlexRay.AdditionalBufferCount.ToString(); }
      set
      {
        uint addBufferCount = 0;
        // Same parsing rule as MinBufferCount; the two counts are stored and defaulted
        // independently.
        if (uint.TryParse(value, out addBufferCount))
        {
          mDevice.NetworkSettings.FlexRay.AdditionalBufferCount = addBufferCount;
		      VCallbackProvider.Instance.SetDirty();
        }
      }
    }

    // ##########################################################################

    private bool ShouldSerializeAdditionalBufferCount()
    {
      // Compares against DefaultAdditionalBufferCount, which is separate from the minimum count's
      // default.
      return (mDevice.NetworkSettings.FlexRay.AdditionalBufferCount != mDevice.NetworkSettings.FlexRay.DefaultAdditionalBufferCount);
    }

    // ##########################################################################

    private void ResetAdditionalBufferCount()
    {
      mDevice.NetworkSettings.FlexRay.AdditionalBufferCount = mDevice.NetworkSettings.FlexRay.DefaultAdditionalBufferCount;
	    VCallbackProvider.Instance.SetDirty();
    }

    /// <summary>
    /// DAQ configuration of the device (only active for Measurement, read-only)
    /// </summary>
    [LocalizedCategory("StrDevCatDaqSettings"), LocalizedDisplayName("StrDevDaqConfiguration")]
    public VDaqConfigurationPresenter DaqConfiguration
    {
      get { return mDaqConfigurationPresenter; }
      set { mDaqConfigurationPresenter = value; }
    }

    // ##########################################################################

    private bool ShouldSerializeDaqConfiguration()
    {
      // Whether the DAQ configuration counts as modified is judged by the sub-presenter alone.
      return !mDaqConfigurationPresenter.IsDefault();
    }

    // ##########################################################################

    private void ResetDaqConfiguration()
    {
      mDaqConfigurationPresenter.Reset();
    }

    // ##########################################################################

    /// <summary>
    /// CheckDAQConfiguration setting for calibration of the device (only active for Measurement, read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatDaqSettings"), LocalizedDisplayName("StrDevCheckDaqConfiguration")]
    public bool CheckDaqConfiguration
    {
      get { return mDevice.Data.CheckDaqConfiguration; }
      set
      {
        mDevice.Data.CheckDaqConfiguration = value;
		    VCallbackProvider.Instance.SetDirty();
      }
    }
    // ##########################################################################

    private bool ShouldSerializeCheckDaqConfiguration()
    {
      // The flag lives on the device data next to the DAQ settings that the sub-presenters edit.
      return (mDevice.Data.CheckDaqConfiguration != mDevice.Data.DefaultCheckDaqConfiguration);
    }

    // ##########################################################################

    private void ResetCheckDaqConfiguration()
    {
      mDevice.Data.CheckDaqConfiguration = mDevice.Data.DefaultCheckDaqConfiguration;
    }
    #endregion DAQ SETTINGS

    #region CALIBRATION SETTINGS

    /// <summary>
    /// Seed&Key settings of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatSecSettings"), LocalizedDisplayName("StrDevSKPath")]
    public VSeedAndKeyDAQPresenter SeedAndKey
    {
      get { return mSeedAndKeyPresenter; }
      set { mSeedAndKeyPresenter = value; }
    }

    // ##########################################################################

    private bool ShouldSerializeSeedAndKey()
    {
      // The Seed&Key details come from the sub-presenter, while UseSeedAndKey below holds the
      // on/off switch on the device data.
      return !mSeedAndKeyPresenter.IsDefault();
    }

    // ##########################################################################

    private void ResetSeedAndKey()
    {
      mSeedAndKeyPresenter.Reset();
    }

    /// <summary>
    /// Use Seed&Key for calibration resource protection of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatSecSettings"), LocalizedDisplayName("StrDevSKActive")]
    public bool UseSeedAndKey
    {
      get { return mDevice.Data.SeedAndKeyActive; }
      set
      {
        // One grid switch drives two flags: enabling Seed&Key also enables it for calibration, so
        // after a grid edit both flags hold the same value.
        mDevice.Data.SeedAndKeyActive = value;
        mDevice.Data.SeedAndKeyCalibrationActive = value;
		    VCallbackProvider.Instance.SetDirty();
      }
    }

    // ##########################################################################

    private bool ShouldSerializeUseSeedAndKey()
    {
      // Only SeedAndKeyActive is compared with its default; SeedAndKeyCalibrationActive plays no
      // part in deciding whether the entry counts as modified.
      return (mDevice.Data.SeedAndKeyActive != mDevice.Data.DefaultSeedAndKeyActive);
    }

    // ##########################################################################

    private void ResetUseSeedAndKey()
    {
      // Each flag is reset to its own default, so after a reset the two flags differ whenever
      // their defaults differ, which never happens after a normal edit.
      mDevice.Data.SeedAndKeyActive = mDevice.Data.DefaultSeedAndKeyActive;
      mDevice.Data.SeedAndKeyCalibrationActive = mDevice.Data.DefaultSeedAndKeyCalibrationActive;
	    VCallbackProvider.Instance.SetDirty();
    }

    /// <summary>
    /// UseSeed&KeyOnDemand setting for calibration of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatSecSettings"), LocalizedDisplayName("StrDevSKOnDemand")]
    public bool SeedAndKeyOnDemand
    {
      get { return mDevice.Data.SKOnDemand; }
      set
      {
        mDevice.Data.SKOnDemand = value;
		    VCallbackProvider.Instance.SetDirty();
      }
    }
    // ##########################################################################

    private bool ShouldSerializeSeedAndKeyOnDemand()
    {
      // The on-demand flag has its own default, which is independent of UseSeedAndKey.
      return (mDevice.Data.SKOnDemand != mDevice.Data.DefaultSKOnDemand);
    }

    // ##########################################################################

    private void ResetSeedAndKeyOnDemand()
    {
      mDevice.Data.SKOnDemand = mDevice.Data.DefaultSKOnDemand;
	    VCallbackProvider.Instance.SetDirty();
    }
    #endregion CALIBRATION SETTINGS

    #region ECU CONNECTION

    /// <summary>
    /// Auto connect settings of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatConnectionSettings"), LocalizedDisplayName("StrDevAutoConnect")]
    public VAutoConnectPresenter AutoConnect
    {
      get { return mAutoConnectPresenter; }
      set { mAutoConnectPresenter = value; }
    }

    // ##########################################################################

    private bool ShouldSerializeAutoConnect()
    {
      // Default test and reset of the auto connect settings are both delegated to the
      // sub-presenter.
      return !mAutoConnectPresenter.IsDefault();
    }

    // ##########################################################################

    private void ResetAutoConnect()
    {
      mAutoConnectPresenter.Reset();
    }

    /// <summary>
    /// Auto disconnect setting of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatConnectionSettings"), LocalizedDisplayName("StrDevAutoDisconnect")]
    public bool AutoDisconnect
    {
      get { return mDevice.Data.AutoDisconnect; }
      set
      {
        mDevice.Data.AutoDisconnect = value;
		    VCallbackProvider.Instance.SetDirty();
      }
    }
    // ##########################################################################

    private bool ShouldSerializeAutoDisconnect()
    {
      // True only when AutoDisconnect differs from its device default.
      return (mDevice.Data.AutoDisconnect != mDevice.Data.DefaultAutoDisconnect);
    }

    // ##########################################################################

    private void ResetAutoDisconnect()
    {
      mDevice.Data.AutoDisconnect = mDevice.Data.DefaultAutoDisconnect;
      VCallbackProvider.Instance.SetDirty();
    }
    /// <summary>
    /// Connection attempts setting of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatConnectionSettings"), LocalizedDisplayName("StrDevConAttempts")]
    public VConnectionAttemptsPresenter ConnectionAttempts
    {
      get
      {
        // Refreshed on each read, like DAQTimeout and ParameterList.
        mConnectionAttemptsPresenter.Refresh();
        return mConnectionAttemptsPresenter;
      }
      set
      {
        mConnectionAttemptsPresenter = value;
      }
    }

    // ##########################################################################

    private bool ShouldSerializeConnectionAttempts()
    {
      return !mConnectionAttemptsPresenter.IsDefault();
    }

    // ##########################################################################

    private void ResetConnectionAttempts()
    {
      mConnectionAttemptsPresenter.Reset();
    }

    /// <summary>
    /// AllowReconnect setting of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatConnectionSettings"), LocalizedDisplayName("StrDevAllowReconnect")]
    public bool AllowReconnect
    {
      get { return mDevice.Data.AllowReconnect; }
      set
      {
        mDevice.Data.AllowReconnect = value;
		    VCallbackProvider.Instance.SetDirty();
      }
    }

    // ##########################################################################

    private bool ShouldSerializeAllowReconnect()
    {
      // Shown as modified only while AllowReconnect differs from DefaultAllowReconnect.
      return (mDevice.Data.AllowReconnect != mDevice.Data.DefaultAllowReconnect);
    }

    // ##########################################################################

    private void ResetAllowReconnect()
    {
      mDevice.Data.AllowReconnect = mDevice.Data.DefaultAllowReconnect;
      VCallbackProvider.Instance.SetDirty();
    }

    #endregion ECU CONNECTION

    #region SYS VAR SETTINGS

    /// <summary>
    /// Auto sys var reset setting of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatSysVarSettings"), LocalizedDisplayName("StrDevAutoReset")]
    public bool AutoSysVarReset
    {
      // Shown under the name AutoSysVarReset but stored in ResetSysVarsToZero on the device data.
      get { return mDevice.Data.ResetSysVarsToZero; }
      set
      {
        mDevice.Data.ResetSysVarsToZero = value;
		    VCallbackProvider.Instance.SetDirty();
      }
    }
    // ##########################################################################

    private bool ShouldSerializeAutoSysVarReset()
    {
      // Compares the stored ResetSysVarsToZero value with its own default.
      return (mDevice.Data.ResetSysVarsToZero != mDevice.Data.DefaultResetSysVarsToZero);
    }

    // ##########################################################################

    private void ResetAutoSysVarReset()
    {
      mDevice.Data.ResetSysVarsToZero = mDevice.Data.DefaultResetSysVarsToZero;
	    VCallbackProvider.Instance.SetDirty();
    }

	/// <summary>
	/// UpdateOnSysVarChanged setting of the device (read/write)
	/// </summary>
	[LocalizedCategory("StrDevCatSysVarSettings"), LocalizedDisplayName("StrDevUpdateOnSysVarChanged")]
	public bool UpdateOnSysVarChanged
	{
		get { return mDevice.Data.UpdateOnSysVarChanged; }
		set
		{
			mDevice.Data.UpdateOnSysVarChanged = value;
			VCallbackProvider.Instance.SetDirty();
		}
	}

	// ##########################################################################

	private bool ShouldSerializeUpdateOnSysVarChanged()
	{
		// True only when the flag differs from DefaultUpdateOnSysVarChanged.
		return (mDevice.Data.UpdateOnSysVarChanged != mDevice.Data.DefaultUpdateOnSysVarChanged);
	}

	// ##########################################################################

	private void ResetUpdateOnSysVarChanged()
	{
		mDevice.Data.UpdateOnSysVarChanged = mDevice.Data.DefaultUpdateOnSysVarChanged;
		VCallbackProvider.Instance.SetDirty();
	}

	/// <summary>
	/// Partial identifiers settings of the device (read/write)
	/// </summary>
	[LocalizedCategory("StrDevCatSysVarSettings"), LocalizedDisplayName("StrDevUsePartialIdentifiers")]
    public VPartialIdentifiersPresenter UsePartialIdentifiers
    {
      get { return mPartialIdentifiersPresenter; }
      set { mPartialIdentifiersPresenter = value; }
    }

    // ##########################################################################

    private bool ShouldSerializeUsePartialIdentifiers()
    {
      // The partial identifiers presenter decides for itself whether its settings are at their
      // defaults.
      return !mPartialIdentifiersPresenter.IsDefault();
    }

    // ##########################################################################

    private void ResetUsePartialIdentifiers()
    {
      mPartialIdentifiersPresenter.Reset();
    }

    /// <summary>
    /// CompatibilityDatatypes settings of the device (read/write)
    /// </summary>
    [LocalizedCategory("StrDevCatSysVarSettings"), LocalizedDisplayName("StrDevCompatibilityDatatypes")]
    public VCompatibilityDatatypesPresenter CompatibilityDatatypes
    {
      get { return mCompatibilityDatatypesPresenter; }
      set { mCompatibilityDatatypesPresenter = value; }
    }

    // ##########################################################################

    private bool ShouldSerializeCompatibilityDatatypes()
    {
      return !mCompatibilityDatatypesPresenter.IsDefault();
    }

    // ##########################################################################

    private void ResetCompatibilityDatatypes()
    {
      // As with the other presenter-backed entries, the reset is left entirely to the
      // sub-presenter.
      mCompatibilityDatatypesPresenter.Reset();
    }

    #endregion SYS VAR SETTINGS

    // ##########################################################################
    //  PRIVATE DATA
    // ==========================================================================

    /// <summary>
    /// Device to derive values from and to update values with
    /// </summary>
    private VDevice mDevice = null;

    #region GENERAL

    /// <summary>
    /// Network settings presenter
    /// </summary>
    private VNetworkPresenter mNetworkPresenter;

    /// <summary>
    /// Database settings
    /// </summary>
    private VDatabasePresenter mDatabasePresenter;

    #endregion GENERAL

    #region CALIBRATION SETTINGS

    /// <summary>
    /// Seed&Key settings
    /// </summary>
    private Views.DeviceView.General.VSeedAndKeyDAQPresenter mSeedAndKeyPresenter;

    #endregion CALIBRATION SETTINGS

    /// <summary>
    /// Time Stamp settings
    /// </summary>
    private VTimestampSettingsPresenter mTimestampSettingsPresenter;

    /// <summary>
    /// Parameter settings
    /// </summary>
    private VParameterListPresenter mParameterPresenter;

    /// <summary>
    /// Connection attempt settings
    /// </summary>
    private VConnectionAttemptsPresenter mConnectionAttemptsPresenter;

    /// <summary>
    /// DAQ timeout settings
    /// </summary>
    private VDaqTimeoutPresenter mDaqTimeoutPresenter;

    /// <summary>
    /// RAM page switching settings
    /// </summary>
    private VRamPageSwitchingPresenter mRamPageSwitchingPresenter;

    /// <summary>
    /// Partial identifiers settings
    /// </summary>
    private VPartialIdentifiersPresenter mPartialIdentifiersPresenter;

    /// <summary>
    /// Optional commands settings
    /// </summary>
    private VOptionalCommandsPresenter mOptionalCommandsPresenter;

    /// <summary>
    /// Auto connect settings
    /// </summary>
    private VAutoConnectPresenter mAutoConnectPresenter;

    /// <summary>
    /// Datatype Compatibility settings
    /// </summary>
    private VCompatibilityDatatypesPresenter mCompatibilityDatatypesPresenter;

    /// <summary>
    /// DAQ configuration settings
    /// </summary>
    private VDaqConfigurationPresenter mDaqConfigurationPresenter;
  }
}
