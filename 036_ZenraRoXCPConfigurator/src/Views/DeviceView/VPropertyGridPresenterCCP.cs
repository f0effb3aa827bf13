/*
 * Exposes one CCP device's settings to a property grid as a set of categorized properties. Each
 * property reads and writes the shared VDevice model, either directly or through a nested child
 * presenter that the constructor builds. Scalar setters parse or copy the input into the model and
 * then call VCallbackProvider.Instance.SetDirty(); text that fails to parse leaves the model
 * untouched. Each property has a ShouldSerializeX and ResetX pair, which by the component-model
 * naming convention tell a grid whether the value differs from its default and how to restore it.
 * Notifications from the network presenter and from the device data are merged into the single
 * RefreshRequired event, and Dispose detaches those handlers before dropping its references.
 */
using System;
using DevExpress.Data;
using DevExpress.XtraVerticalGrid;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Utilities;
using ZenraRo.XCPConfigurator.Views.DeviceView.General;

namespace ZenraRo.XCPConfigurator.Views.DeviceView
{
    /// <summary>
    /// Holds one device and one child presenter for each nested settings group. The owner should
    /// call Dispose once the grid stops showing this object, so that the handlers attached in the
    /// constructor are removed again.
    /// </summary>
    class VPropertyGridPresenterCCP : VPropertyGridPresenter, IDisposable
    {
        // Custom Events
        public delegate void RefreshRequiredHandler();
        /// <summary>
        /// Raised without arguments when the grid contents may be stale, either because the network
        /// presenter asks for a refresh or because the device data reports UpdateSysVarChanged.
        /// Subscribers must re-read the grid themselves.
        /// </summary>
        public event RefreshRequiredHandler RefreshRequired;

        // Privates
        private VDevice mDevice = null;



        /// <summary>
        /// The network presenter is the only child that receives the NetworkSettings sub-object;
        /// the sibling presenters below all take the whole device. The network and database
        /// presenters are the only children whose events this class subscribes to.
        /// </summary>
        private VNetworkPresenter mNetworkPresenter = null;
        private VDatabasePresenter mDatabasePresenter = null;
        private VSeedAndKeyDAQPresenter mSeedAndKeyDAQPresenter = null;
        private VSeedAndKeyCALPresenter mSeedAndKeyCALPresenter = null;
        private VParameterListPresenter mParameterPresenter = null;
        private VConnectionAttemptsPresenter mConnectionAttemptsPresenter = null;
        private VCcpVersionPresenter mCcpVersionPresenter = null;
        private VDaqTimeoutPresenter mDaqTimeoutPresenter = null;
        private VPartialIdentifiersPresenter mPartialIdentifiersPresenter = null;
        private VOptionalCommandsPresenter mOptionalCommandsPresenter = null;
        private VAutoConnectPresenter mAutoConnectPresenter = null;
        private VCompatibilityDatatypesPresenter mCompatibilityDatatypesPresenter = null;
        private VDaqConfigurationPresenter mDaqConfigurationPresenter = null;
       
        #region ==================== Constructors ====================
        /// <summary>
        /// The device must be non-null and must have NetworkSettings and Data set, because both are
        /// dereferenced here. Every child presenter is created eagerly, so the getters and the
        /// ShouldSerialize/Reset methods use the fields without null checks.
        /// </summary>
        public VPropertyGridPresenterCCP(VDevice device)
        {
            mDevice = device;

            mNetworkPresenter = new VNetworkPresenter(mDevice.NetworkSettings);
            mNetworkPresenter.RefreshRequired += mNetworkPresenter_RefreshRequired;
            mDatabasePresenter = new VDatabasePresenter(mDevice);
            mDatabasePresenter.DatabaseReplaced += mDatabasePresenter_DatabaseReplaced;
            mSeedAndKeyDAQPresenter = new VSeedAndKeyDAQPresenter(mDevice);
            mSeedAndKeyCALPresenter = new VSeedAndKeyCALPresenter(mDevice);
            mParameterPresenter = new VParameterListPresenter(mDevice);
            mConnectionAttemptsPresenter = new VConnectionAttemptsPresenter(mDevice);
            mCcpVersionPresenter = new VCcpVersionPresenter(mDevice);
            mDaqTimeoutPresenter = new VDaqTimeoutPresenter(mDevice);
            mPartialIdentifiersPresenter = new VPartialIdentifiersPresenter(mDevice);
            mOptionalCommandsPresenter = new VOptionalCommandsPresenter(mDevice);
            mAutoConnectPresenter = new VAutoConnectPresenter(mDevice);
            mCompatibilityDatatypesPresenter = new VCompatibilityDatatypesPresenter(mDevice);
            mDaqConfigurationPresenter = new VDaqConfigurationPresenter(mDevice);

            // While this handler is attached, the device data holds a reference to this presenter.
            // An undisposed instance therefore stays reachable and keeps raising RefreshRequired.
            mDevice.Data.UpdateSysVarChanged += Data_UpdateSysVarChanged;
        }

        #endregion ==================== Constructors ====================

        #region ==================== IDisposable ====================
        // Implement IDisposable.
        // Do not make this method virtual.
        // A derived class should not be able to override this method.
        public void Dispose()
        {
            // Dispose(true) is called because user code explicitly frees when calling Dispose
            Dispose(true);
        }

        /// <summary>
        /// The disposing flag is not consulted, so the same teardown runs either way. Each
        /// presenter step is guarded by a null check and then nulls its field, so a second call
        /// finds nothing left to undo.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // This unhooking has to come before mDevice is cleared on the next line, because
            // afterwards the data object can no longer be reached.
            if (mDevice != null && mDevice.Data != null)
                mDevice.Data.UpdateSysVarChanged -= Data_UpdateSysVarChanged;

            mDevice = null;

            if (mNetworkPresenter != null)
            {
                // The handler is removed before the child is disposed, so nothing the child raises
                // during its own teardown reaches this half-disposed presenter.
                mNetworkPresenter.RefreshRequired -= mNetworkPresenter_RefreshRequired;
                mNetworkPresenter.Dispose();
                mNetworkPresenter = null;
            }

            if (mDatabasePresenter != null)
            {
                // Same order as for the network presenter: detach DatabaseReplaced first, then
                // dispose the child, then drop the reference.
                mDatabasePresenter.DatabaseReplaced -= mDatabasePresenter_DatabaseReplaced;
                mDatabasePresenter.Dispose();
                mDatabasePresenter = null;
            }

            if (mSeedAndKeyDAQPresenter != null)
            {
                mSeedAndKeyDAQPresenter.Dispose();
                mSeedAndKeyDAQPresenter = null;
            }

            if (mSeedAndKeyCALPresenter != null)
            {
                mSeedAndKeyCALPresenter.Dispose();
                mSeedAndKeyCALPresenter = null;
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

            if (mCcpVersionPresenter != null)
            {
                mCcpVersionPresenter.Dispose();
                mCcpVersionPresenter = null;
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
        #endregion ==================== IDisposable ====================

        /// <summary>
        /// Reads straight through to the model and does no checking of its own.
        /// </summary>
        public bool IsDeviceValid()
        {
            return mDevice.Valid;
        }

        /// <summary>
        /// Relays the network presenter's refresh request to this presenter's own subscribers. The
        /// null check skips the call when nobody has subscribed.
        /// </summary>
        void mNetworkPresenter_RefreshRequired()
        {
            if (RefreshRequired != null)
            {
                RefreshRequired();
            }
        }

        /// <summary>
        /// Passes the device and the new absolute database path on to HandleDatabaseReplaced
        /// unchanged.
        /// </summary>
        void mDatabasePresenter_DatabaseReplaced(VDevice device, string newAbsoluteDatabaseFileName)
        {
            HandleDatabaseReplaced(device, newAbsoluteDatabaseFileName);
        }

        /// <summary>
        /// Runs on the device data's UpdateSysVarChanged notification and, like the network relay,
        /// turns it into RefreshRequired.
        /// </summary>
        void Data_UpdateSysVarChanged()
        {
            if (RefreshRequired != null)
            {
                RefreshRequired();
            }
        }

        #region ==================== Propertygrid ====================

        #region -------------------- Category: General --------------------
        [LocalizedDisplayName("StrDevEcuName"), LocalizedCategory("StrDevCatGeneral")]
        public string ECUQualifier
        {
            get
            {
                // Edits the device name directly on VDevice rather than on its Data object.
                return mDevice.Name;
            }
            set
            {
                mDevice.Name = value;
            }
        }

        /// <summary>
        /// Every General-category entry except CcpVersion returns false here. The grid therefore
        /// never shows these values as changed from a default and offers no reset for them.
        /// </summary>
        private bool ShouldSerializeECUQualifier()
        {
            return false;
        }

        [LocalizedCategory("StrDevCatGeneral"), LocalizedDisplayName("StrDevEcuActive")]
        public bool Active
        {
            get
            {
                return mDevice.Data.Active;
            }
            set
            {
                // Most editable model properties in this class follow the same pattern: write the
                // model value, then call SetDirty on the shared VCallbackProvider instance.
                mDevice.Data.Active = value;
                VCallbackProvider.Instance.SetDirty();
            }
        }

        private bool ShouldSerializeActive()
        {
            return false;
        }

        [LocalizedCategory("StrDevCatGeneral"), LocalizedDisplayName("StrDevObserver")]
        public bool Observer
        {
            get
            {
                return mDevice.Data.Observer;
            }
            set
            {
                mDevice.Data.Observer = value;
                VCallbackProvider.Instance.SetDirty();
            }
        }

        private bool ShouldSerializeObserver()
        {
            return false;
        }

        [LocalizedCategory("StrDevCatGeneral"), LocalizedDisplayName("StrDevNetwork")]
        public VNetworkPresenter Network
        {
            // Returns the child presenter object itself, so the grid can expand it into rows of
            // its own instead of showing a single value.
            get { return mNetworkPresenter; }
            set { mNetworkPresenter = value; }
        }

        private bool ShouldSerializeNetwork()
        {
            // This also means that properties of the class are always displayed
            return false;
        }

        [LocalizedDisplayName("StrDevProtocol"), LocalizedCategory("StrDevCatGeneral")]
        public string Protocol
        {
            get
            {
                // Has only a getter, so the grid treats this row as read-only and shows the
                // protocol text taken from the device data.
                return mDevice.Data.XcpTypeString;
            }
        }

        private bool ShouldSerializeProtocol()
        {
            return false;
        }

        [LocalizedDisplayName("StrDevCcpVersion"), LocalizedCategory("StrDevCatGeneral")]
        public VCcpVersionPresenter CcpVersion
        {
            get { return mCcpVersionPresenter; }
            set { mCcpVersionPresenter = value; }
        }

        private bool ShouldSerializeCcpVersion()
        {
            // Child presenter groups report their own default state. The grid treats the group as
            // modified whenever IsDefault is false, and the paired Reset lets the presenter
            // restore its own values.
            return !mCcpVersionPresenter.IsDefault();
        }

        private void ResetCcpVersion()
        {
            mCcpVersionPresenter.Reset();
        }

        [LocalizedDisplayName("StrDevDatabase"), LocalizedCategory("StrDevCatGeneral")]
        public VDatabasePresenter Database
        {
            get { return mDatabasePresenter; }
            set { mDatabasePresenter = value; }
        }

        private bool ShouldSerializeDatabase()
        {
            return false; //Always display the node
        }
        #endregion -------------------- Category: General --------------------



        #region -------------------- Category: Protocol Settings --------------------
        [LocalizedDisplayName("StrDevTimeout"), LocalizedCategory("StrDevCatProtSettings")]
        public string ResponseTimeout
        {
            get
            {
                // The numeric timeout is shown and edited as text, so the setter below has to
                // parse it back.
                return mDevice.Data.TimeoutT1.ToString();
            }
            set
            {
                ulong lTemp = 0;
                // Text that does not parse as an unsigned 64-bit integer is dropped silently and
                // the old timeout stays. For example, "250" stores 250, while "-5", "abc" or an
                // empty string change nothing and do not call SetDirty.
                if (ulong.TryParse(value, out lTemp))
                {
                    mDevice.Data.TimeoutT1 = lTemp;
                    VCallbackProvider.Instance.SetDirty();
                }
            }
        }

        private bool ShouldSerializeResponseTimeout()
        {
            // The row counts as modified only when the timeout differs from the model's own
            // DefaultTimeoutT1, which is also the value ResetResponseTimeout writes back.
            return mDevice.Data.TimeoutT1 != mDevice.Data.DefaultTimeoutT1;
        }

        private void ResetResponseTimeout()
        {
            mDevice.Data.TimeoutT1 = mDevice.Data.DefaultTimeoutT1;
            VCallbackProvider.Instance.SetDirty();
        }

        [LocalizedCategory("StrDevCatProtSettings"), LocalizedDisplayName("StrDevReqId")]
        public string RequestID
        {
            get
            {
                // Formats the CAN request identifier with XcpUtilities.GetIdHexString; ResponseID
                // uses the same helper pair.
                return XcpUtilities.GetIdHexString(mDevice.NetworkSettings.Can.RequestId);
            }
            set
            {
                uint id = 0u;
                // GetIdFromString writes into id by reference and reports whether it succeeded.
                // Only on success is the request identifier replaced and SetDirty called, so
                // rejected text leaves the old identifier in place.
                bool success = XcpUtilities.GetIdFromString(value, ref id);
                if (success)
                {
                    mDevice.NetworkSettings.Can.RequestId = id;
                    VCallbackProvider.Instance.SetDirty();
                }
            }
        }

        private bool ShouldSerializeRequestID()
        {
            // Compares against the CAN settings' DefaultRequestId, the same value ResetRequestID
            // writes back.
            return mDevice.NetworkSettings.Can.RequestId != mDevice.NetworkSettings.Can.DefaultRequestId;
        }

        private void ResetRequestID()
        {
            mDevice.NetworkSettings.Can.RequestId = mDevice.NetworkSettings.Can.DefaultRequestId;
            VCallbackProvider.Instance.SetDirty();
        }

        [LocalizedCategory("StrDevCatProtSettings"), LocalizedDisplayName("StrDevResId")]
        public string ResponseID
        {
            get
            {
                return XcpUtilities.GetIdHexString(mDevice.NetworkSettings.Can.ResponseId);
            }
            set
            {
                uint id = 0u;
                // Follows the same parse-then-commit rule as RequestID, applied to the response
                // identifier.
                bool success = XcpUtilities.GetIdFromString(value, ref id);
                if (success)
                {
                    mDevice.NetworkSettings.Can.ResponseId = id;
                    VCallbackProvider.Instance.SetDirty();
                }
            }
        }

        private bool ShouldSerializeResponseID()
        {
            return mDevice.NetworkSettings.Can.ResponseId != mDevice.NetworkSettings.Can.DefaultResponseId;
        }

        private void ResetResponseID()
        {
            mDevice.NetworkSettings.Can.ResponseId = mDevice.NetworkSettings.Can.DefaultResponseId;
            VCallbackProvider.Instance.SetDirty();
        }

        [LocalizedDisplayName("StrDevMasterID"), LocalizedCategory("StrDevCatProtSettings")]
        public string MasterID
        {
            get
            {
                // CcpMasterID is an object that formats, parses, compares and resets itself; this
                // property only forwards to it.
                return mDevice.NetworkSettings.Can.CcpMasterID.ToString();
            }
            set
            {
                mDevice.NetworkSettings.Can.CcpMasterID.Set(value);
                // SetDirty follows Set unconditionally, whatever Set made of the text. The request
                // and response ID setters, by contrast, commit only after a successful parse.
                VCallbackProvider.Instance.SetDirty();
            }
        }

        private bool ShouldSerializeMasterID()
        {
            return !mDevice.NetworkSettings.Can.CcpMasterID.IsDefault();
        }

        private void ResetMasterID()
        {
            mDevice.NetworkSettings.Can.CcpMasterID.Reset();
            VCallbackProvider.Instance.SetDirty();
        }



        [LocalizedCategory("StrDevCatProtSettings"), LocalizedDisplayName("StrDevPageSwitching")]
        public bool EnablePageSwitching
        {
            get
            {
                return mDevice.Data.PageSwitchingData.Enabled;
            }
            set
            {
                mDevice.Data.PageSwitchingData.Enabled = value;
                VCallbackProvider.Instance.SetDirty();
            }
        }

        private bool ShouldSerializeEnablePageSwitching()
        {
            // The page-switching values compare against defaults kept on the same
            // PageSwitchingData object.
            return mDevice.Data.PageSwitchingData.Enabled != mDevice.Data.PageSwitchingData.DefaultEnabled;
        }

        private void ResetEnablePageSwitching()
        {
            mDevice.Data.PageSwitchingData.Enabled = mDevice.Data.PageSwitchingData.DefaultEnabled;
            VCallbackProvider.Instance.SetDirty();
        }

        [LocalizedDisplayName("StrDevRAMPage"), LocalizedCategory("StrDevCatProtSettings")]
        public string RAMPage
        {
            get
            {
                // The RAMpageAsHex flag records which notation the last accepted input used, and
                // the value is echoed back in that form. Convert.ToString with radix 16 writes
                // lowercase digits, hence the upper-casing: 255 stored with the flag set is shown
                // as "0xFF", and without the flag as "255".
                if (mDevice.Data.PageSwitchingData.RAMpageAsHex)
                    return "0x" + Convert.ToString((long)mDevice.Data.PageSwitchingData.RAMpage, 16).ToUpperInvariant();
                else
                    return mDevice.Data.PageSwitchingData.RAMpage.ToString();
            }
            set
            {
                // Lower-casing first lets both the "0x" and "0X" prefixes match the check below.
                string inputString = value.ToLower();

                // Hex number format (Hex-Prefix "0x")
                if (inputString.StartsWith("0x"))
                {
                    // Strips the two prefix characters: "0x1A" becomes "1a", which parses as 26,
                    // stores 26 and sets the hex flag. A bare "0x" leaves an empty string, which
                    // fails to parse and changes nothing.
                    inputString = inputString.Substring(2, inputString.Length - 2);
                    uint val = 0u;
                    // Parses with the invariant culture and the HexNumber style, so a sign or a
                    // second "0x" fails. A value above 0xFFFFFFFF overflows uint and is rejected,
                    // leaving both the value and the flag as they were.
                    if (uint.TryParse(inputString, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out val))
                    {
                        mDevice.Data.PageSwitchingData.RAMpageAsHex = true;
                        mDevice.Data.PageSwitchingData.RAMpage = val;
                        VCallbackProvider.Instance.SetDirty();
                    }
                }
                else
                {
                    uint decVal = 0u;
                    // Without the prefix the text is read as decimal, using the default integer
                    // style and the current culture. "42" stores 42 and clears the hex flag, while
                    // "-1" or "4294967296" fail the uint parse and change nothing.
                    if (uint.TryParse(inputString, out decVal))
                    {
                        mDevice.Data.PageSwitchingData.RAMpageAsHex = false;
                        mDevice.Data.PageSwitchingData.RAMpage = decVal;
                        VCallbackProvider.Instance.SetDirty();
                    }
                }
            }
        }

        private bool ShouldSerializeRAMPage()
        {
            // Only the numeric page is compared with its default, so the hex/decimal notation flag
            // alone never marks the row as modified.
            return mDevice.Data.PageSwitchingData.RAMpage != mDevice.Data.PageSwitchingData.DefaultRAMpage;
        }

        private void ResetRAMPage()
        {
            mDevice.Data.PageSwitchingData.RAMpage = mDevice.Data.PageSwitchingData.DefaultRAMpage;
            VCallbackProvider.Instance.SetDirty();
        }

        [LocalizedDisplayName("StrDevOptionalCommands"), LocalizedCategory("StrDevCatProtSettings")]
        public VOptionalCommandsPresenter OptionalCommands
        {
            get { return mOptionalCommandsPresenter; }
            set { mOptionalCommandsPresenter = value; }
        }

        private bool ShouldSerializeOptionalCommands()
        {
            return !mOptionalCommandsPresenter.IsDefault();
        }

        private void ResetOptionalCommands()
        {
            mOptionalCommandsPresenter.Reset();
        }
        #endregion -------------------- Category: Protocol Settings --------------------



        #region -------------------- Category: DAQ Settings --------------------
        [LocalizedDisplayName("StrDevDaqTimeout"), LocalizedCategory("StrDevCatDaqSettings")]
        public VDaqTimeoutPresenter DAQTimeout
        {
            get
            {
                // Refresh runs on every read, so the child presenter pulls current values each
                // time the grid fetches this row. ParameterList and ConnectionAttempts use the
                // same pattern; the other child presenters are returned as they are.
                mDaqTimeoutPresenter.Refresh();
                return mDaqTimeoutPresenter;
            }
            set
            {
                mDaqTimeoutPresenter = value;
            }
        }

        private bool ShouldSerializeDAQTimeout()
        {
            return !mDaqTimeoutPresenter.IsDefault();
        }

        private void ResetDAQTimeout()
        {
            mDaqTimeoutPresenter.Reset();
        }

        [LocalizedCategory("StrDevCatDaqSettings"), LocalizedDisplayName("StrDevConsistency")]
        public VParameterListPresenter ParameterList
        {
            get
            {
                // Refreshed on each read, as DAQTimeout is.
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

        [LocalizedDisplayName("StrDevDaqConfiguration"), LocalizedCategory("StrDevCatDaqSettings")]
        public VDaqConfigurationPresenter DaqConfiguration
        {
            get
            {
                return mDaqConfigurationPresenter;
            }
            set
            {
                mDaqConfigurationPresenter = value;
            }
        }

        private bool ShouldSerializeDaqConfiguration()
        {
            // As with the other child groups, the default check and the reset are left entirely to
            // the presenter.
            return !mDaqConfigurationPresenter.IsDefault();
        }

        private void ResetDaqConfiguration()
        {
            mDaqConfigurationPresenter.Reset();
        }
        #endregion -------------------- Category: DAQ Settings --------------------



        #region -------------------- Category: Security Settings --------------------
        [LocalizedCategory("StrDevCatSecSettings"), LocalizedDisplayName("StrDevSKDAQ")]
        public VSeedAndKeyDAQPresenter SeedAndKeyDAQ
        {
            get { return mSeedAndKeyDAQPresenter; }
            set { mSeedAndKeyDAQPresenter = value; }
        }

        private bool ShouldSerializeSeedAndKeyDAQ()
        {
            return !mSeedAndKeyDAQPresenter.IsDefault();
        }

        private void ResetSeedAndKeyDAQ()
        {
            mSeedAndKeyDAQPresenter.Reset();
        }

        /// <summary>
        /// The DAQ seed-and-key on/off switch is a model flag separate from the settings held by
        /// the SeedAndKeyDAQ child presenter. Each has its own default check and reset.
        /// </summary>
        [LocalizedDisplayName("StrDevSKDAQActive"), LocalizedCategory("StrDevCatSecSettings")]
        public bool UseSeedAndKeyDAQ
        {
            get
            {
                return mDevice.Data.SeedAndKeyActive;
            }
            set
            {
                mDevice.Data.SeedAndKeyActive = value;
                VCallbackProvider.Instance.SetDirty();
            }
        }

        private bool ShouldSerializeUseSeedAndKeyDAQ()
        {
            return mDevice.Data.SeedAndKeyActive != mDevice.Data.DefaultSeedAndKeyActive;
        }

        private void ResetUseSeedAndKeyDAQ()
        {
            mDevice.Data.SeedAndKeyActive = mDevice.Data.DefaultSeedAndKeyActive;
            VCallbackProvider.Instance.SetDirty();
        }

        [LocalizedCategory("StrDevCatSecSettings"), LocalizedDisplayName("StrDevSKCAL")]
        public VSeedAndKeyCALPresenter SeedAndKeyCAL
        {
            get { return mSeedAndKeyCALPresenter; }
            set { mSeedAndKeyCALPresenter = value; }
        }
        private bool ShouldSerializeSeedAndKeyCAL()
        {
            return !mSeedAndKeyCALPresenter.IsDefault();
        }

        private void ResetSeedAndKeyCAL()
        {
            mSeedAndKeyCALPresenter.Reset();
        }

        /// <summary>
        /// Calibration counterpart of UseSeedAndKeyDAQ: it writes the SeedAndKeyCalibrationActive
        /// flag and then calls SetDirty, and it compares against that flag's own default.
        /// </summary>
        [LocalizedDisplayName("StrDevSKCALActive"), LocalizedCategory("StrDevCatSecSettings")]
        public bool UseSeedAndKeyCAL
        {
            get
            {
                return mDevice.Data.SeedAndKeyCalibrationActive;
            }
            set
            {
                mDevice.Data.SeedAndKeyCalibrationActive = value;
                VCallbackProvider.Instance.SetDirty();
            }
        }

        private bool ShouldSerializeUseSeedAndKeyCAL()
        {
            return mDevice.Data.SeedAndKeyCalibrationActive != mDevice.Data.DefaultSeedAndKeyCalibrationActive;
        }

        private void ResetUseSeedAndKeyCAL()
        {
            mDevice.Data.SeedAndKeyCalibrationActive = mDevice.Data.DefaultSeedAndKeyCalibrationActive;
            VCallbackProvider.Instance.SetDirty();
        }

        /// <summary>
        /// A standalone flag on the device data that sits next to the two seed-and-key groups but
        /// is stored independently of them.
        /// </summary>
        [LocalizedDisplayName("StrDevSKOnDemand"), LocalizedCategory("StrDevCatSecSettings")]
        public bool SeedAndKeyOnDemand
        {
            get
            {
                return mDevice.Data.SKOnDemand;
            }
            set
            {
                mDevice.Data.SKOnDemand = value;
                VCallbackProvider.Instance.SetDirty();
            }
        }

        private bool ShouldSerializeSeedAndKeyOnDemand()
        {
            return mDevice.Data.SKOnDemand != mDevice.Data.DefaultSKOnDemand;
        }

        private void ResetSeedAndKeyOnDemand()
        {
            mDevice.Data.SKOnDemand = mDevice.Data.DefaultSKOnDemand;
            VCallbackProvider.Instance.SetDirty();
        }
        #endregion -------------------- Category: Security Settings --------------------



        #region -------------------- Category: Connection Settings --------------------
        [LocalizedCategory("StrDevCatConnectionSettings"), LocalizedDisplayName("StrDevAutoConnect")]
        public VAutoConnectPresenter AutoConnect
        {
            get { return mAutoConnectPresenter; }
            set { mAutoConnectPresenter = value; }
        }

        private bool ShouldSerializeAutoConnect()
        {
            // Auto-connect is a child presenter group, while AutoDisconnect below is a single flag
            // on the device data with its own default.
            return !mAutoConnectPresenter.IsDefault();
        }

        private void ResetAutoConnect()
        {
            mAutoConnectPresenter.Reset();
        }



        [LocalizedDisplayName("StrDevAutoDisconnect"), LocalizedCategory("StrDevCatConnectionSettings")]
        public bool AutoDisconnect
        {
            get
            {
                return mDevice.Data.AutoDisconnect;
            }
            set
            {
                mDevice.Data.AutoDisconnect = value;
                VCallbackProvider.Instance.SetDirty();
            }
        }

        private bool ShouldSerializeAutoDisconnect()
        {
            return mDevice.Data.AutoDisconnect != mDevice.Data.DefaultAutoDisconnect;
        }

        private void ResetAutoDisconnect()
        {
            mDevice.Data.AutoDisconnect = mDevice.Data.DefaultAutoDisconnect;
            VCallbackProvider.Instance.SetDirty();
        }



        [LocalizedDisplayName("StrDevConAttempts"), LocalizedCategory("StrDevCatConnectionSettings")]
        public VConnectionAttemptsPresenter ConnectionAttempts
        {
            get
            {
                // Refreshed on each read, as DAQTimeout is, before the grid sees the attempt
                // settings.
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
                mDevice.Data.AllowReconnect = value;
                VCallbackProvider.Instance.SetDirty();
            }
        }

        private bool ShouldSerializeAllowReconnect()
        {
            // Compared with DefaultAllowReconnect, the same value ResetAllowReconnect restores
            // before calling SetDirty.
            return mDevice.Data.AllowReconnect != mDevice.Data.DefaultAllowReconnect;
        }

        private void ResetAllowReconnect()
        {
            mDevice.Data.AllowReconnect = mDevice.Data.DefaultAllowReconnect;
            VCallbackProvider.Instance.SetDirty();
        }
        #endregion -------------------- Category: Connection Settings --------------------



        #region -------------------- Category: System Variable Settings --------------------
        /// <summary>
        /// The grid name differs from the model field it edits: this row reads and writes
        /// ResetSysVarsToZero.
        /// </summary>
        [LocalizedDisplayName("StrDevAutoReset"), LocalizedCategory("StrDevCatSysVarSettings")]
        public bool AutoSysVarReset
        {
            get
            {
                return mDevice.Data.ResetSysVarsToZero;
            }
            set
            {
                mDevice.Data.ResetSysVarsToZero = value;
                VCallbackProvider.Instance.SetDirty();
            }
        }

        private bool ShouldSerializeAutoSysVarReset()
        {
            return mDevice.Data.ResetSysVarsToZero != mDevice.Data.DefaultResetSysVarsToZero;
        }

        private void ResetAutoSysVarReset()
        {
            mDevice.Data.ResetSysVarsToZero = mDevice.Data.DefaultResetSysVarsToZero;
            VCallbackProvider.Instance.SetDirty();
        }



        /// <summary>
        /// Stored as a plain flag on the device data. This class raises RefreshRequired on the data
        /// object's UpdateSysVarChanged event whatever this flag's value is.
        /// </summary>
        [LocalizedCategory("StrDevCatSysVarSettings"), LocalizedDisplayName("StrDevUpdateOnSysVarChanged")]
        public bool UpdateOnSysVarChanged
        {
            get
            {
                return mDevice.Data.UpdateOnSysVarChanged;
            }
            set
            {
                mDevice.Data.UpdateOnSysVarChanged = value;
                VCallbackProvider.Instance.SetDirty();
            }
        }

        private bool ShouldSerializeUpdateOnSysVarChanged()
        {
            return mDevice.Data.UpdateOnSysVarChanged != mDevice.Data.DefaultUpdateOnSysVarChanged;
        }

        private void ResetUpdateOnSysVarChanged()
        {
            mDevice.Data.UpdateOnSysVarChanged = mDevice.Data.DefaultUpdateOnSysVarChanged;
            VCallbackProvider.Instance.SetDirty();
        }



        /// <summary>
        /// Despite its name this row is a child presenter group, not a boolean. Its default check
        /// and reset are delegated to the presenter.
        /// </summary>
        [LocalizedDisplayName("StrDevUsePartialIdentifiers"), LocalizedCategory("StrDevCatSysVarSettings")]
        public VPartialIdentifiersPresenter UsePartialIdentifiers
        {
            get { return mPartialIdentifiersPresenter; }
            set { mPartialIdentifiersPresenter = value; }
        }

        private bool ShouldSerializeUsePartialIdentifiers()
        {
            return !mPartialIdentifiersPresenter.IsDefault();
        }

        private void ResetUsePartialIdentifiers()
        {
            mPartialIdentifiersPresenter.Reset();
        }



        [LocalizedCategory("StrDevCatSysVarSettings"), LocalizedDisplayName("StrDevCompatibilityDatatypes")]
        public VCompatibilityDatatypesPresenter CompatibilityDatatypes
        {
            get { return mCompatibilityDatatypesPresenter; }
            set { mCompatibilityDatatypesPresenter = value; }
        }

        private bool ShouldSerializeCompatibilityDatatypes()
        {
            // Modified state comes entirely from the presenter's IsDefault;
            // ResetCompatibilityDatatypes below likewise delegates to it without calling SetDirty
            // in this class.
            return !mCompatibilityDatatypesPresenter.IsDefault();
        }

        private void ResetCompatibilityDatatypes()
        {
            mCompatibilityDatatypesPresenter.Reset();
        }
        #endregion -------------------- Category: System Variable Settings --------------------
        #endregion ==================== Propertygrid ====================
    }
}
