/*
 * Presents one LIN device's XCP configuration as categorised, localised properties for a property
 * grid. Scalar properties read and write the device's Data and NetworkSettings.Lin directly, and
 * their setters call VCallbackProvider.Instance.SetDirty after storing a value. Compound settings
 * are handled by sub-presenters built in the constructor from the same device or one of its
 * setting objects. Most editable properties have a ShouldSerializeX/ResetX pair that compares
 * against the device's Default values, which the component-model naming convention uses to show a
 * value as changed and to offer a reset. Dispose must be the last call, because it clears the
 * device reference that nearly every member reads.
 */
using System;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Settings;
using ZenraRo.XCPConfigurator.Utilities;
using ZenraRo.XCPConfigurator.Views.DeviceView.General;

namespace ZenraRo.XCPConfigurator.Views.DeviceView
{
  internal class VPropertyGridPresenterLIN : VPropertyGridPresenter
  {
    /// <summary>
    /// Raised when the network presenter asks for a refresh or the device data raises
    /// UpdateSysVarChanged, and only if a listener is subscribed; it carries no arguments, so
    /// listeners must re-read whatever they show.
    /// </summary>
    public delegate void RefreshRequiredHandler();
    public event RefreshRequiredHandler RefreshRequired;

    /// <summary>
    /// Set once by the constructor and read by nearly every property; it is null only after
    /// Dispose, and any property access after that throws NullReferenceException.
    /// </summary>
    private Model.VDevice mDevice = null;

    /// <summary>
    /// The sub-presenters are created once in the constructor, and the getters hand out these same
    /// instances, so nested grid rows work on objects bound to this device.
    /// </summary>
    private VNetworkPresenter mNetworkPresenter = null;
    private VDatabasePresenter mDatabasePresenter = null;
    private VSeedAndKeyDAQPresenter mSeedAndKeyPresenter = null;
    private VTimestampSettingsPresenter mTimestampSettingsPresenter = null;
    private VParameterListPresenter mParameterPresenter = null;
    private VConnectionAttemptsPresenter mConnectionAttemptsPresenter = null;
    private VRamPageSwitchingPresenter mRamPageSwitchingPresenter = null;
    private VPartialIdentifiersPresenter mPartialIdentifiersPresenter = null;
    private VOptionalCommandsPresenter mOptionalCommandsPresenter = null;
    private VCompatibilityDatatypesPresenter mCompatibilityDatatypesPresenter = null;

    /// <summary>
    /// The device, its NetworkSettings and its Data are dereferenced here, so a null in any of them
    /// makes construction throw NullReferenceException.
    /// </summary>
    public VPropertyGridPresenterLIN(Model.VDevice device)
    {
      mDevice = device;
      
      mNetworkPresenter = new VNetworkPresenter(mDevice.NetworkSettings);
      // This subscription lets a refresh request from the network sub-presenter reach this
      // presenter's own RefreshRequired listeners.
      mNetworkPresenter.RefreshRequired += new VNetworkPresenter.RefreshRequiredHandler(mNetworkPresenter_RefreshRequired);
      
      mDatabasePresenter = new VDatabasePresenter(mDevice);
      // Database replacement is routed through HandleDatabaseReplaced, which receives the device
      // and the new absolute file name.
      mDatabasePresenter.DatabaseReplaced += new VDatabasePresenter.DatabaseReplacedHandler(mDatabasePresenter_DatabaseReplaced);
      
      mSeedAndKeyPresenter = new VSeedAndKeyDAQPresenter(mDevice);

      mTimestampSettingsPresenter = new VTimestampSettingsPresenter(mDevice.Data.TimeStampSettings);

      mParameterPresenter = new VParameterListPresenter(mDevice);

      mConnectionAttemptsPresenter = new VConnectionAttemptsPresenter(mDevice);

      mRamPageSwitchingPresenter = new VRamPageSwitchingPresenter(mDevice.Data.PageSwitchingData);

      mPartialIdentifiersPresenter = new VPartialIdentifiersPresenter(mDevice);

      mOptionalCommandsPresenter = new VOptionalCommandsPresenter(mDevice);

      mCompatibilityDatatypesPresenter = new VCompatibilityDatatypesPresenter(mDevice);

      // Dispose removes this handler again, so that the device data, which outlives a grid
      // selection, no longer holds a delegate to this presenter.
      mDevice.Data.UpdateSysVarChanged += Data_UpdateSysVarChanged;
    }

    /// <summary>
    /// Each step checks for null and then clears its field, so a second call does nothing for the
    /// fields it has already cleared.
    /// </summary>
    public void Dispose()
    {
      // The handler must be removed while mDevice is still set, because once it has been nulled on
      // the next line the subscription can no longer be reached.
      if((mDevice != null) && (mDevice.Data != null))
      {
        mDevice.Data.UpdateSysVarChanged -= Data_UpdateSysVarChanged;
      }
      mDevice = null;

      if(mNetworkPresenter != null)
      {
        // The handler added in the constructor is detached before the sub-presenter is disposed,
        // and the field is cleared so that a repeated Dispose skips this block.
        mNetworkPresenter.RefreshRequired -= mNetworkPresenter_RefreshRequired;
        mNetworkPresenter.Dispose();
        mNetworkPresenter = null;
      }

      if(mDatabasePresenter != null)
      {
        mDatabasePresenter.DatabaseReplaced -= mDatabasePresenter_DatabaseReplaced;
        mDatabasePresenter.Dispose();
        mDatabasePresenter = null;
      }

      if(mSeedAndKeyPresenter != null)
      {
        mSeedAndKeyPresenter.Dispose();
        mSeedAndKeyPresenter = null;
      }

      if(mTimestampSettingsPresenter != null)
      {
        mTimestampSettingsPresenter.Dispose();
        mTimestampSettingsPresenter = null;
      }

      if(mParameterPresenter != null)
      {
        mParameterPresenter.Dispose();
        mParameterPresenter = null;
      }

      if(mConnectionAttemptsPresenter != null)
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

      if (mCompatibilityDatatypesPresenter != null)
      {
        mCompatibilityDatatypesPresenter.Dispose();
        mCompatibilityDatatypesPresenter = null;
      }
    }

    public bool IsDeviceValid()
    {
      // After Dispose this throws, because mDevice has been cleared.
      return mDevice.Valid;
    }

    #region Presenter events
    private void mNetworkPresenter_RefreshRequired()
    {
      // The null check is needed because invoking an event with no subscribers would call through
      // a null delegate.
      if (RefreshRequired != null)
      {
        RefreshRequired();
      }
    }

    private void mDatabasePresenter_DatabaseReplaced(Model.VDevice device, string newAbsoluteDatabaseFileName)
    {
      // The device and the absolute path are passed on exactly as the database sub-presenter
      // supplied them.
      HandleDatabaseReplaced(device, newAbsoluteDatabaseFileName);
    }

    private void Data_UpdateSysVarChanged()
    {
      // This is the same relay as the network refresh: a change reported by the device data
      // becomes a RefreshRequired for this presenter's listeners.
      if (RefreshRequired != null)
      {
        RefreshRequired();
      }
    }
    #endregion

    #region Exposed properties

    #region General category
    [LocalizedCategory("StrDevCatGeneral")]
    [LocalizedDisplayName("StrDevEcuName")]
    public string ECUQualifier
    {
      get
      {
        return mDevice.Name;
      }
      set
      {
        // Only a real rename marks the configuration dirty, so typing in the current name again
        // leaves it clean.
        if(mDevice.Name != value)
        {
          mDevice.Name = value;
          Application.VCallbackProvider.Instance.SetDirty();
        }
      }
    }
    /// <summary>
    /// The general-category ShouldSerialize methods all return false, so the grid never shows these
    /// entries as modified.
    /// </summary>
    private bool ShouldSerializeECUQualifier()
    {
      return false;
    }

    [LocalizedCategory("StrDevCatGeneral")]
    [LocalizedDisplayName("StrDevEcuActive")]
    public bool Active
    {
      get
      {
        return mDevice.Data.Active;
      }
      set
      {
        // Unlike the name, this setter marks the configuration dirty even when the value is
        // unchanged.
        mDevice.Data.Active = value;
        Application.VCallbackProvider.Instance.SetDirty();
      }
    }
    private bool ShouldSerializeActive()
    {
      return false;
    }

    [LocalizedCategory("StrDevCatGeneral")]
    [LocalizedDisplayName("StrDevObserver")]
    public bool Observer
    {
      get
      {
        return mDevice.Data.Observer;
      }
      set
      {
        mDevice.Data.Observer = value;
        Application.VCallbackProvider.Instance.SetDirty();
      }
    }
    private bool ShouldSerializeObserver()
    {
      return false;
    }

    [LocalizedCategory("StrDevCatGeneral"), LocalizedDisplayName("StrDevNetwork")]
    public VNetworkPresenter Network
    {
      get
      {
        return mNetworkPresenter;
      }
      set
      {
        // Like the other sub-presenter setters, this one only stores the reference it is given.
        mNetworkPresenter = value;
      }
    }
    private bool ShouldSerializeNetwork()
    {
      return false;
    }

    /// <summary>
    /// With only a getter, the grid shows the protocol text read-only.
    /// </summary>
    [LocalizedCategory("StrDevCatGeneral"), LocalizedDisplayName("StrDevProtocol")]
    public string Protocol
    {
      get
      {
        return mDevice.Data.XcpTypeString;
      }
    }
    private bool ShouldSerializeProtocol()
    {
      return false;
    }

    [LocalizedCategory("StrDevCatGeneral"), LocalizedDisplayName("StrDevDatabase")]
    public VDatabasePresenter Database
    {
      get
      {
        return mDatabasePresenter;
      }
      set
      {
        mDatabasePresenter = value;
      }
    }
    private bool ShouldSerializeDatabase()
    {
      return false;
    }
    
    #endregion
    
    #region XCP-Settings category

    #region General XCP on LIN settings

    [LocalizedCategory("StrDevCatProtSettings"), LocalizedDisplayName("StrDevTimeout")]
    public string ResponseTimeout
    {
      get
      {
        return mDevice.Data.TimeoutT1.ToString();
      }
      set
      {
        // TryParse uses the current culture and integer style, so input such as "-5", "1.5" or ""
        // fails and leaves both the timeout and the dirty flag untouched, while "250" stores 250.
        UInt64 valueAsUInt = 0;
        if (UInt64.TryParse(value, out valueAsUInt))
        {
          mDevice.Data.TimeoutT1 = valueAsUInt;
          Application.VCallbackProvider.Instance.SetDirty();
        }
      }
    }
    private bool ShouldSerializeResponseTimeout()
    {
      // The value appears as changed only while TimeoutT1 differs from DefaultTimeoutT1, and
      // ResetResponseTimeout below brings it back to that default.
      return (mDevice.Data.TimeoutT1 != mDevice.Data.DefaultTimeoutT1);
    }
    private void ResetResponseTimeout()
    {
      mDevice.Data.TimeoutT1 = mDevice.Data.DefaultTimeoutT1;
      Application.VCallbackProvider.Instance.SetDirty();
    }

    #endregion //General XCP on LIN settings

    #region Module Specific XCP on Lin settings

    #region Request ID

    [LocalizedCategory("StrDevCatProtSettings"), LocalizedDisplayName("StrDevReqId")]
    public string RequestID
    {
      get
      {
        return XcpUtilities.GetIdHexString(mDevice.NetworkSettings.Lin.RequestID);
      }
      set
      {
        uint newRequestId = 0;
        // GetIdFromString fills newRequestId through ref; when it returns false, the stored ID and
        // the dirty flag stay as they were.
        if (XcpUtilities.GetIdFromString(value, ref newRequestId))
        {
          // The parsed uint is narrowed to a byte before it is stored in the LIN settings.
          mDevice.NetworkSettings.Lin.RequestID = (byte)newRequestId;

          Application.VCallbackProvider.Instance.SetDirty();
        }
      }
    }

    private bool ShouldSerializeRequestID()
    {
      return mDevice.NetworkSettings.Lin.RequestID != mDevice.NetworkSettings.Lin.DefaultRequestID;
    }

    private void ResetRequestID()
    {
      mDevice.NetworkSettings.Lin.RequestID = mDevice.NetworkSettings.Lin.DefaultRequestID;
      Application.VCallbackProvider.Instance.SetDirty();
    }

    #endregion //Request ID

    #region Response ID

    [LocalizedCategory("StrDevCatProtSettings"), LocalizedDisplayName("StrDevResId")]
    public string ResponseID
    {
      get
      {
        return XcpUtilities.GetIdHexString(mDevice.NetworkSettings.Lin.ResponseID);
      }
      set
      {
        uint newResponseId = 0;
        // This parses and narrows the value the same way as RequestID, and rejected text leaves
        // the response ID unchanged.
        if(XcpUtilities.GetIdFromString(value, ref newResponseId))
        {
          mDevice.NetworkSettings.Lin.ResponseID = (byte)newResponseId;

          Application.VCallbackProvider.Instance.SetDirty();
        }
      }
    }

    private bool ShouldSerializeResponseID()
    {
      return mDevice.NetworkSettings.Lin.ResponseID != mDevice.NetworkSettings.Lin.DefaultResponseID;
    }

    private void ResetResponseID()
    {
      mDevice.NetworkSettings.Lin.ResponseID = mDevice.NetworkSettings.Lin.DefaultResponseID;
      Application.VCallbackProvider.Instance.SetDirty();
    }

    #endregion //Response ID

    #region NAD

    [LocalizedCategory("StrDevCatProtSettings"), LocalizedDisplayName("StrDevNAD")]
    public string NAD
    {
      get
      {
        return XcpUtilities.GetIdHexString(mDevice.NetworkSettings.Lin.Nad);
      }
      set
      {
        uint newNadValue = 0;
        if(XcpUtilities.GetIdFromString(value, ref newNadValue))
        {
          // The node address follows the same parse-then-narrow-to-byte path as the request and
          // response IDs.
          mDevice.NetworkSettings.Lin.Nad = (byte)newNadValue;
          Application.VCallbackProvider.Instance.SetDirty();
        }
      }
    }

    private bool ShouldSerializeNAD()
    {
      return mDevice.NetworkSettings.Lin.Nad != mDevice.NetworkSettings.Lin.DefaultNAD;
    }

    private void ResetNAD()
    {
      mDevice.NetworkSettings.Lin.Nad = mDevice.NetworkSettings.Lin.DefaultNAD;
      Application.VCallbackProvider.Instance.SetDirty();
    }

    #endregion //NAD

    #endregion //Module Specific XCP on Lin settings

    #region RAM page switching

    [LocalizedCategory("StrDevCatProtSettings"), LocalizedDisplayName("StrDevPageSwitching")]
    public VRamPageSwitchingPresenter RAMPageSwitching
    {
      get
      {
        return mRamPageSwitchingPresenter;
      }
      set
      {
        mRamPageSwitchingPresenter = value;
      }
    }

    private bool ShouldSerializeRAMPageSwitching()
    {
      // Whether the value counts as default is decided by the sub-presenter, and
      // ResetRAMPageSwitching only calls its Reset; neither method calls SetDirty itself.
      return (mRamPageSwitchingPresenter.IsDefault() == false);
    }

    private void ResetRAMPageSwitching()
    {
      mRamPageSwitchingPresenter.Reset();
    }

    #endregion //RAM page switching

    #region ConnectMode

    [LocalizedCategory("StrDevCatProtSettings"), LocalizedDisplayName("StrDevConnectMode")]
    public string ConnectMode
    {
      get
      {
        // Only the hex digits are upper-cased, so the prefix stays "0x": a ConnectMode of 10 shows
        // as "0xA", and 255 shows as "0xFF".
        return "0x" + System.Convert.ToString((long)mDevice.Data.ConnectMode, 16).ToUpperInvariant();
      }
      set
      {
        // Lower-casing first means "0X" is also recognised as a prefix; the prefix has to go
        // because NumberStyles.HexNumber does not accept it.
        string newValue = value.ToLower();
        if(newValue.StartsWith("0x"))
        {
          // This keeps everything after the two-character prefix, so "0x1f" becomes "1f".
          newValue = newValue.Substring(2, newValue.Length -2);
        }
        uint tempValue = 0;
        // The value is parsed as hex with the invariant culture: "0X1F" and "1F" both store 31,
        // while "0xZZ" or "" fails and leaves the mode and dirty flag unchanged.
        if(UInt32.TryParse(newValue, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out tempValue))
        {
          mDevice.Data.ConnectMode = tempValue;

          Application.VCallbackProvider.Instance.SetDirty();
        }
      }
    }

    private bool ShouldSerializeConnectMode()
    {
      // The value counts as changed only when ConnectMode differs from DefaultConnectMode;
      // ResetConnectMode restores that default and marks the configuration dirty.
      return mDevice.Data.ConnectMode != mDevice.Data.DefaultConnectMode;
    }

    private void ResetConnectMode()
    {
      mDevice.Data.ConnectMode = mDevice.Data.DefaultConnectMode;
      Application.VCallbackProvider.Instance.SetDirty();
    }

    #endregion //ConnectMode

    #region EPK

    [LocalizedCategory("StrDevCatProtSettings"), LocalizedDisplayName("StrDevEPKActive")]
    public bool UseEPK
    {
      get
      {
        return mDevice.Data.EPKActive;
      }
      set
      {
        // EPK activation is written straight to the device data and marked dirty on every set.
        mDevice.Data.EPKActive = value;
        Application.VCallbackProvider.Instance.SetDirty();
      }
    }

    private bool ShouldSerializeUseEPK()
    {
      return mDevice.Data.EPKActive != mDevice.Data.DefaultEPKActive;
    }

    private void ResetUseEPK()
    {
      mDevice.Data.EPKActive = mDevice.Data.DefaultEPKActive;
      Application.VCallbackProvider.Instance.SetDirty();
    }

    #endregion //EPK

    #region optional XCP services

    [LocalizedCategory("StrDevCatProtSettings"), LocalizedDisplayName("StrDevOptionalCommands")]
    public VOptionalCommandsPresenter OptionalCommands
    {
      get
      {
        return mOptionalCommandsPresenter;
      }
      set
      {
        mOptionalCommandsPresenter = value;
      }
    }

    private bool ShouldSerializeOptionalCommands()
    {
      return (mOptionalCommandsPresenter.IsDefault() == false);
    }

    private void ResetOptionalCommands()
    {
      mOptionalCommandsPresenter.Reset();
    }

    #endregion //optional XCP commands

    #endregion //XCP-Settings category

    #region Security category

    #region Seed&Key DAQ

    [LocalizedCategory("StrDevCatSecSettings"), LocalizedDisplayName("StrDevSKPath")]
    public VSeedAndKeyDAQPresenter SeedAndKey
    {
      get
      {
        return mSeedAndKeyPresenter;
      }
      set
      {
        mSeedAndKeyPresenter = value;
      }
    }
    private bool ShouldSerializeSeedAndKey()
    {
      // Default detection and resetting for the seed-and-key path are delegated to the
      // sub-presenter, with no SetDirty call in this class.
      return !mSeedAndKeyPresenter.IsDefault();
    }
    private void ResetSeedAndKey()
    {
      mSeedAndKeyPresenter.Reset();
    }

    [LocalizedCategory("StrDevCatSecSettings"), LocalizedDisplayName("StrDevSKActive")]
    public bool UseSeedAndKey
    {
      get
      {
        return mDevice.Data.SeedAndKeyActive;
      }
      set
      {
        // Turning seed and key on or off applies the same value to calibration, so the two flags
        // are kept equal through this property; resetting restores both defaults.
        mDevice.Data.SeedAndKeyActive = value;
        mDevice.Data.SeedAndKeyCalibrationActive = value;
        Application.VCallbackProvider.Instance.SetDirty();
      }
    }
    private bool ShouldSerializeUseSeedAndKey()
    {
      // Only the DAQ flag is compared here, although the reset below restores both the DAQ and the
      // calibration defaults.
      return mDevice.Data.SeedAndKeyActive != mDevice.Data.DefaultSeedAndKeyActive;
    }
    private void ResetUseSeedAndKey()
    {
      mDevice.Data.SeedAndKeyActive = mDevice.Data.DefaultSeedAndKeyActive;
      mDevice.Data.SeedAndKeyCalibrationActive = mDevice.Data.DefaultSeedAndKeyCalibrationActive;
      Application.VCallbackProvider.Instance.SetDirty();
    }

    [LocalizedCategory("StrDevCatSecSettings"), LocalizedDisplayName("StrDevSKOnDemand")]
    public bool SeedAndKeyOnDemand
    {
      get
      {
        return mDevice.Data.SKOnDemand;
      }
      set
      {
        // The on-demand flag is independent of UseSeedAndKey, and setting it changes no other
        // field.
        mDevice.Data.SKOnDemand = value;
        Application.VCallbackProvider.Instance.SetDirty();
      }
    }
    private bool ShouldSerializeSeedAndKeyOnDemand()
    {
      return mDevice.Data.SKOnDemand != mDevice.Data.DefaultSKOnDemand;
    }
    private void ResetSeedAndKeyOnDemand()
    {
      mDevice.Data.SKOnDemand = mDevice.Data.DefaultSKOnDemand;
      Application.VCallbackProvider.Instance.SetDirty();
    }
    #endregion //Seed&Key DAQ

    #endregion //Security category

    #region Connection settings category

    #region General Settings

    [LocalizedCategory("StrDevCatConnectionSettings"), LocalizedDisplayName("StrDevAutoConnect")]
    public bool AutoConnect
    {
      get
      {
        return mDevice.Data.AutoConnect;
      }
      set
      {
        // Like the other boolean connection settings, this setter marks the configuration dirty
        // even when the value is the same.
        mDevice.Data.AutoConnect = value;
        Application.VCallbackProvider.Instance.SetDirty();
      }
    }
    private bool ShouldSerializeAutoConnect()
    {
      // The value shows as changed whenever AutoConnect differs from DefaultAutoConnect.
      return mDevice.Data.AutoConnect != mDevice.Data.DefaultAutoConnect;
    }
    private void ResetAutoConnect()
    {
      mDevice.Data.AutoConnect = mDevice.Data.DefaultAutoConnect;
      Application.VCallbackProvider.Instance.SetDirty();
    }

    [LocalizedCategory("StrDevCatConnectionSettings"), LocalizedDisplayName("StrDevAutoDisconnect")]
    public bool AutoDisconnect
    {
      get
      {
        return mDevice.Data.AutoDisconnect;
      }
      set
      {
        // The value is stored on the device data, and the configuration is marked dirty on every
        // set.
        mDevice.Data.AutoDisconnect = value;
        Application.VCallbackProvider.Instance.SetDirty();
      }
    }
    private bool ShouldSerializeAutoDisconnect()
    {
      return mDevice.Data.AutoDisconnect != mDevice.Data.DefaultAutoDisconnect;
    }
    /// <summary>
    /// Like the other resets here, this one marks the configuration dirty.
    /// </summary>
    private void ResetAutoDisconnect()
    {
      mDevice.Data.AutoDisconnect = mDevice.Data.DefaultAutoDisconnect;
      Application.VCallbackProvider.Instance.SetDirty();
    }

    [LocalizedCategory("StrDevCatConnectionSettings"), LocalizedDisplayName("StrDevConAttempts")]
    public VConnectionAttemptsPresenter ConnectionAttempts
    {
      get
      {
        // Every read refreshes the sub-presenter before returning it, so the grid sees the attempt
        // values as they currently stand on the device.
        mConnectionAttemptsPresenter.Refresh();
        return mConnectionAttemptsPresenter;
      }
      set
      {
        mConnectionAttemptsPresenter = value;
      }
    }
    private bool ShouldSerializeConnectionAttempts()
    {
      // Default detection and Reset for connection attempts belong to the sub-presenter; this
      // class adds no dirty marking.
      return !mConnectionAttemptsPresenter.IsDefault();
    }
    private void ResetConnectionAttempts()
    {
      mConnectionAttemptsPresenter.Reset();
    }

    [LocalizedCategory("StrDevCatConnectionSettings"), LocalizedDisplayName("StrDevAllowReconnect")]
    public bool AllowReconnect
    {
      get
      {
        return mDevice.Data.AllowReconnect;
      }
      set
      {
        // The reconnect permission is stored directly on the device data.
        mDevice.Data.AllowReconnect = value;
        Application.VCallbackProvider.Instance.SetDirty();
      }
    }
    private bool ShouldSerializeAllowReconnect()
    {
      return mDevice.Data.AllowReconnect != mDevice.Data.DefaultAllowReconnect;
    }
    /// <summary>
    /// Like the other resets here, this one marks the configuration dirty.
    /// </summary>
    private void ResetAllowReconnect()
    {
      mDevice.Data.AllowReconnect = mDevice.Data.DefaultAllowReconnect;
      Application.VCallbackProvider.Instance.SetDirty();
    }

    #endregion//General Settings

    #endregion //Connection settings category

    #region SysVar settings category

    [LocalizedCategory("StrDevCatSysVarSettings"), LocalizedDisplayName("StrDevAutoReset")]
    public bool AutoSysVarReset
    {
      get
      {
        // The property reads ResetSysVarsToZero, and the pair below compares against and restores
        // DefaultResetSysVarsToZero.
        return mDevice.Data.ResetSysVarsToZero;
      }
      set
      {
        mDevice.Data.ResetSysVarsToZero = value;
        Application.VCallbackProvider.Instance.SetDirty();
      }
    }
    private bool ShouldSerializeAutoSysVarReset()
    {
      return mDevice.Data.ResetSysVarsToZero != mDevice.Data.DefaultResetSysVarsToZero;
    }
    private void ResetAutoSysVarReset()
    {
      mDevice.Data.ResetSysVarsToZero = mDevice.Data.DefaultResetSysVarsToZero;
      Application.VCallbackProvider.Instance.SetDirty();
    }

    [LocalizedCategory("StrDevCatSysVarSettings"), LocalizedDisplayName("StrDevUpdateOnSysVarChanged")]
    public bool UpdateOnSysVarChanged
    {
      get
      {
        return mDevice.Data.UpdateOnSysVarChanged;
      }
      set
      {
        // The value is stored on the device data and the configuration is marked dirty; this class
        // does not itself raise RefreshRequired when this flag changes.
        mDevice.Data.UpdateOnSysVarChanged = value;
        Application.VCallbackProvider.Instance.SetDirty();
      }
    }
    private bool ShouldSerializeUpdateOnSysVarChanged()
    {
      // The value shows as changed only while UpdateOnSysVarChanged differs from its default.
      return mDevice.Data.UpdateOnSysVarChanged != mDevice.Data.DefaultUpdateOnSysVarChanged;
    }
    private void ResetUpdateOnSysVarChanged()
    {
      mDevice.Data.UpdateOnSysVarChanged = mDevice.Data.DefaultUpdateOnSysVarChanged;
      Application.VCallbackProvider.Instance.SetDirty();
    }

    [LocalizedCategory("StrDevCatSysVarSettings"), LocalizedDisplayName("StrDevUsePartialIdentifiers")]
    public VPartialIdentifiersPresenter UsePartialIdentifiers
    {
      get
      {
        return mPartialIdentifiersPresenter;
      }

      set
      {
        mPartialIdentifiersPresenter = value;
      }
    }

    private bool ShouldSerializeUsePartialIdentifiers()
    {
      // Default state and Reset are decided entirely by the partial-identifiers sub-presenter.
      return (mPartialIdentifiersPresenter.IsDefault() == false);
    }

    private void ResetUsePartialIdentifiers()
    {
      mPartialIdentifiersPresenter.Reset();
    }

    [LocalizedCategory("StrDevCatSysVarSettings"), LocalizedDisplayName("StrDevCompatibilityDatatypes")]
    public VCompatibilityDatatypesPresenter CompatibilityDatatypes
    {
      get
      {
        return mCompatibilityDatatypesPresenter;
      }

      set
      {
        mCompatibilityDatatypesPresenter = value;
      }
    }

    private bool ShouldSerializeCompatibilityDatatypes()
    {
      // Default detection and reset come from the compatibility-datatypes sub-presenter, as for
      // the other nested settings in this class.
      return (mCompatibilityDatatypesPresenter.IsDefault() == false);
    }

    private void ResetCompatibilityDatatypes()
    {
      mCompatibilityDatatypesPresenter.Reset();
    }
    #endregion //SysVar settings category

    #endregion Exposed properties
  }
}
