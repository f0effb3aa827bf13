using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.ApiImpl
{
    /// <summary>
    /// A E2E profile holding all configuration elements used for a E2E profile calculation.
    /// </summary>
    internal class E2EProfile : FunctionBusObjectBase, ZenraRo.FunctionBus.Editing.IE2EProfile
    {
        /// <summary>
        /// Eighteen fields follow; their write order in SerializeData and their read order in the
        /// archive constructor must stay identical.
        /// </summary>
        private uint mCounterOffset;
        private uint mCRCOffset;
        /// <summary>
        /// String fields start empty in a new instance but take whatever the archive holds when
        /// loaded.
        /// </summary>
        private System.String mDataIdMode;
        private uint mDataIdNibbleOffset;
        private uint mMaxDeltaCounter;
        private uint mMaxErrorStateInit;
        private uint mMaxErrorStateInvalid;
        private uint mMaxErrorStateValid;
        private uint mMaxNoNewOrRepeatedData;
        private uint mMinOkStateInit;
        private uint mMinOkStateInvalid;
        private uint mMinOkStateValid;
        private uint mOffset;
        /// <summary>
        /// Expected to hold one of the names listed on ProfileBehavior; the setter does not check.
        /// </summary>
        private System.String mProfileBehavior;
        /// <summary>
        /// Expected to hold one of the names listed on ProfileName; the setter accepts any string.
        /// </summary>
        private System.String mProfileName;
        private uint mSyncCounterInit;
        private uint mUpperHeaderBitsToShift;
        private uint mWindowSize;
        #region Properties
        /// <summary>
        /// Counter Offset of the counter in COPARR (COunter in PAyload in Reverted Representation)
        /// </summary>
        public virtual uint CounterOffset
        {
            // Stored as is; no range check against the data length.
            set { mCounterOffset = value; }
            get
            {
                return mCounterOffset;
            }
        }
        /// <summary>
        /// Sets the 'CounterOffset' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeCounterOffset(uint aUint32)
        {
            CounterOffset = aUint32;
        }
        /// <summary>
        /// Offset of CRC, given in bits
        /// </summary>
        public virtual uint CRCOffset
        {
            // The value is in bits, unlike the byte lengths in E2EConfig.
            set { mCRCOffset = value; }
            get
            {
                return mCRCOffset;
            }
        }
        /// <summary>
        /// Sets the 'CRCOffset' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeCRCOffset(uint aUint32)
        {
            CRCOffset = aUint32;
        }
        /// <summary>
        /// Has no documented set of values; it is stored unchecked, like the other strings.
        /// </summary>
        public virtual System.String DataIdMode
        {
            set { mDataIdMode = value; }
            get
            {
                return mDataIdMode;
            }
        }
        /// <summary>
        /// Sets the 'DataIdMode' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeDataIdMode(System.String aString)
        {
            DataIdMode = aString;
        }
        /// <summary>
        /// Nibble Offset of the data id
        /// </summary>
        public virtual uint DataIdNibbleOffset
        {
            set { mDataIdNibbleOffset = value; }
            get
            {
                return mDataIdNibbleOffset;
            }
        }
        /// <summary>
        /// Sets the 'DataIdNibbleOffset' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeDataIdNibbleOffset(uint aUint32)
        {
            DataIdNibbleOffset = aUint32;
        }
        /// <summary>
        /// Max. steps the counter is allowed to jump
        /// </summary>
        public virtual uint MaxDeltaCounter
        {
            set { mMaxDeltaCounter = value; }
            get
            {
                return mMaxDeltaCounter;
            }
        }
        /// <summary>
        /// Sets the 'MaxDeltaCounter' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeMaxDeltaCounter(uint aUint32)
        {
            // Routed through the virtual setter so overrides apply.
            MaxDeltaCounter = aUint32;
        }
        /// <summary>
        /// Number of errors strike before state 'invalid' is reached when in state 'init'
        /// </summary>
        public virtual uint MaxErrorStateInit
        {
            set { mMaxErrorStateInit = value; }
            get
            {
                return mMaxErrorStateInit;
            }
        }
        /// <summary>
        /// Sets the 'MaxErrorStateInit' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeMaxErrorStateInit(uint aUint32)
        {
            MaxErrorStateInit = aUint32;
        }
        /// <summary>
        /// Number of errors strike before state 'invalid' is reached when in state 'invalid'
        /// </summary>
        public virtual uint MaxErrorStateInvalid
        {
            set { mMaxErrorStateInvalid = value; }
            get
            {
                return mMaxErrorStateInvalid;
            }
        }
        /// <summary>
        /// Sets the 'MaxErrorStateInvalid' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeMaxErrorStateInvalid(uint aUint32)
        {
            MaxErrorStateInvalid = aUint32;
        }
        /// <summary>
        /// Number of errors strike before state 'invalid' is reached when in state 'valid'
        /// </summary>
        public virtual uint MaxErrorStateValid
        {
            set { mMaxErrorStateValid = value; }
            get
            {
                return mMaxErrorStateValid;
            }
        }
        /// <summary>
        /// Sets the 'MaxErrorStateValid' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeMaxErrorStateValid(uint aUint32)
        {
            MaxErrorStateValid = aUint32;
        }
        /// <summary>
        /// Maximum number of times no new or repeated data is received.
        /// </summary>
        public virtual uint MaxNoNewOrRepeatedData
        {
            set { mMaxNoNewOrRepeatedData = value; }
            get
            {
                return mMaxNoNewOrRepeatedData;
            }
        }
        /// <summary>
        /// Sets the 'MaxNoNewOrRepeatedData' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeMaxNoNewOrRepeatedData(uint aUint32)
        {
            MaxNoNewOrRepeatedData = aUint32;
        }
        /// <summary>
        /// MinimumOKCheckCounts in state 'init'
        /// </summary>
        public virtual uint MinOkStateInit
        {
            set { mMinOkStateInit = value; }
            get
            {
                return mMinOkStateInit;
            }
        }
        /// <summary>
        /// Sets the 'MinOkStateInit' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeMinOkStateInit(uint aUint32)
        {
            MinOkStateInit = aUint32;
        }
        /// <summary>
        /// MinimumOKCheckCounts in state 'invalid'
        /// </summary>
        public virtual uint MinOkStateInvalid
        {
            set { mMinOkStateInvalid = value; }
            get
            {
                return mMinOkStateInvalid;
            }
        }
        /// <summary>
        /// Sets the 'MinOkStateInvalid' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeMinOkStateInvalid(uint aUint32)
        {
            MinOkStateInvalid = aUint32;
        }
        /// <summary>
        /// MinimumOKCheckCounts in state 'valid'
        /// </summary>
        public virtual uint MinOkStateValid
        {
            set { mMinOkStateValid = value; }
            get
            {
                return mMinOkStateValid;
            }
        }
        /// <summary>
        /// Sets the 'MinOkStateValid' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeMinOkStateValid(uint aUint32)
        {
            MinOkStateValid = aUint32;
        }
        /// <summary>
        /// Offset of CounterResultReg
        /// </summary>
        public virtual uint Offset
        {
            set { mOffset = value; }
            get
            {
                return mOffset;
            }
        }
        /// <summary>
        /// Sets the 'Offset' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeOffset(uint aUint32)
        {
            Offset = aUint32;
        }
        /// <summary>
        /// 'E2E_PROFILE_BEHAVIOR_R21',
        /// 'E2E_PROFILE_BEHAVIOR_BACKWARD_COMPATIBILITY'
        /// </summary>
        public virtual System.String ProfileBehavior
        {
            // No check against the listed values; any string, including empty, is kept.
            set { mProfileBehavior = value; }
            get
            {
                return mProfileBehavior;
            }
        }
        /// <summary>
        /// Sets the 'ProfileBehavior' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeProfileBehavior(System.String aString)
        {
            ProfileBehavior = aString;
        }
        /// <summary>
        /// 'E2E_PROFILE_11' or
        /// 'E2E_PROFILE_22' or
        /// 'E2E_PROFILE_4', or
        /// 'E2E_PROFILE_5',
        /// 'E2E_PROFILE_6'
        /// </summary>
        public virtual System.String ProfileName
        {
            // No check against the listed values; an unknown name is kept unchanged.
            set { mProfileName = value; }
            get
            {
                return mProfileName;
            }
        }
        /// <summary>
        /// Sets the 'ProfileName' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeProfileName(System.String aString)
        {
            ProfileName = aString;
        }
        /// <summary>
        /// Initial rx synchronization counter
        /// </summary>
        public virtual uint SyncCounterInit
        {
            set { mSyncCounterInit = value; }
            get
            {
                return mSyncCounterInit;
            }
        }
        /// <summary>
        /// Sets the 'SyncCounterInit' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeSyncCounterInit(uint aUint32)
        {
            SyncCounterInit = aUint32;
        }
        /// <summary>
        /// Number of bits to shift the upper header bits left to make space for them in the DataID calculation.
        /// </summary>
        public virtual uint UpperHeaderBitsToShift
        {
            set { mUpperHeaderBitsToShift = value; }
            get
            {
                return mUpperHeaderBitsToShift;
            }
        }
        /// <summary>
        /// Sets the 'UpperHeaderBitsToShift' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeUpperHeaderBitsToShift(uint aUint32)
        {
            UpperHeaderBitsToShift = aUint32;
        }
        /// <summary>
        /// Num. of consecutive received data packets used when computing "no new or repeated" state
        /// </summary>
        public virtual uint WindowSize
        {
            set { mWindowSize = value; }
            get
            {
                return mWindowSize;
            }
        }
        /// <summary>
        /// Sets the 'WindowSize' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeWindowSize(uint aUint32)
        {
            WindowSize = aUint32;
        }
        #endregion
        #region Unique Class Id
        /// <summary>
        /// Creates an instance from the given archive
        /// </summary>
        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
        {
            // Used as the factory the registry calls for this class id.
            return new E2EProfile(archive);
        }
        internal static ZenraRo.FunctionBus.Uuid sClassId;
        /// <summary>
        /// The UUID making this class unique. The id's for all classes available at runtime are registered in the central ClassRegistry.
        /// </summary>
        public override ZenraRo.FunctionBus.Uuid UniqueClassId
        {
            get
            {
                // Unset until RegisterForSerialization has run.
                return sClassId;
            }
        }
        #endregion
        /// <summary>
        /// Fake de-serialization constructor embedding the type name into the method
        /// </summary>
        protected E2EProfile(ZenraRo.FunctionBus.BinaryReadArchive archive)
            : base(archive) 
        {
            /* Attributes from Model: E2EProfile */
            System.UInt32 counteroffset = 0;
            // Fields are read in the fixed order CounterOffset, CRCOffset, DataIdMode and onward
            // to WindowSize, matching SerializeData one for one.
            archive.Get(ref counteroffset);
            CounterOffset = counteroffset;
            System.UInt32 crcoffset = 0;
            archive.Get(ref crcoffset);
            CRCOffset = crcoffset;
            // Starts as null; if the archive supplies null, DataIdMode is null rather than empty,
            // unlike a new instance.
            System.String dataidmode = null;
            archive.Get(ref dataidmode);
            DataIdMode = dataidmode;
            System.UInt32 dataidnibbleoffset = 0;
            archive.Get(ref dataidnibbleoffset);
            DataIdNibbleOffset = dataidnibbleoffset;
            System.UInt32 maxdeltacounter = 0;
            archive.Get(ref maxdeltacounter);
            MaxDeltaCounter = maxdeltacounter;
            System.UInt32 maxerrorstateinit = 0;
            archive.Get(ref maxerrorstateinit);
            MaxErrorStateInit = maxerrorstateinit;
            System.UInt32 maxerrorstateinvalid = 0;
            archive.Get(ref maxerrorstateinvalid);
            MaxErrorStateInvalid = maxerrorstateinvalid;
            System.UInt32 maxerrorstatevalid = 0;
            archive.Get(ref maxerrorstatevalid);
            MaxErrorStateValid = maxerrorstatevalid;
            // The local is named differently from the others but still feeds
            // MaxNoNewOrRepeatedData in the same slot.
            System.UInt32 maxnonewOrRepeateddata = 0;
            archive.Get(ref maxnonewOrRepeateddata);
            MaxNoNewOrRepeatedData = maxnonewOrRepeateddata;
            System.UInt32 minokstateinit = 0;
            archive.Get(ref minokstateinit);
            MinOkStateInit = minokstateinit;
            System.UInt32 minokstateinvalid = 0;
            archive.Get(ref minokstateinvalid);
            MinOkStateInvalid = minokstateinvalid;
            System.UInt32 minokstatevalid = 0;
            archive.Get(ref minokstatevalid);
            MinOkStateValid = minokstatevalid;
            System.UInt32 offset = 0;
            archive.Get(ref offset);
            Offset = offset;
            // Strings sit between the integers here, so inserting or removing a field anywhere
            // shifts all later reads.
            System.String profilebehavior = null;
            archive.Get(ref profilebehavior);
            ProfileBehavior = profilebehavior;
            System.String profilename = null;
            archive.Get(ref profilename);
            ProfileName = profilename;
            System.UInt32 synccounterinit = 0;
            archive.Get(ref synccounterinit);
            SyncCounterInit = synccounterinit;
            System.UInt32 upperheaderbitstoshift = 0;
            archive.Get(ref upperheaderbitstoshift);
            UpperHeaderBitsToShift = upperheaderbitstoshift;
            System.UInt32 windowsize = 0;
            archive.Get(ref windowsize);
            WindowSize = windowsize;
        }
        /// <summary>
        /// Non-serialization constructor
        /// </summary>
        public E2EProfile()
        {
            // A new instance starts with empty strings rather than null; the archive constructor
            // does not do this.
            mDataIdMode = System.String.Empty;
            mProfileBehavior = System.String.Empty;
            mProfileName = System.String.Empty;
        }
        /// <summary>
        /// Serializes all attributes, associations and compositions
        /// </summary>
        protected override void SerializeData(BinaryWriteArchive archive)
        {
            // Base data first, then the 18 fields in the order the constructor reads them; add a
            // new field at the same spot on both sides.
            base.SerializeData(archive);
            /* Attributes from Model */
            archive.Add(CounterOffset);
            archive.Add(CRCOffset);
            archive.Add(DataIdMode);
            archive.Add(DataIdNibbleOffset);
            archive.Add(MaxDeltaCounter);
            archive.Add(MaxErrorStateInit);
            archive.Add(MaxErrorStateInvalid);
            archive.Add(MaxErrorStateValid);
            archive.Add(MaxNoNewOrRepeatedData);
            archive.Add(MinOkStateInit);
            archive.Add(MinOkStateInvalid);
            archive.Add(MinOkStateValid);
            archive.Add(Offset);
            archive.Add(ProfileBehavior);
            archive.Add(ProfileName);
            archive.Add(SyncCounterInit);
            archive.Add(UpperHeaderBitsToShift);
            archive.Add(WindowSize);
        }
        #region FunctionObject - Factory Methods & Unique id
        /// <summary>
        /// Registers the unique class-id with the central registry.
        /// </summary>
        internal static void RegisterForSerialization()
        {
            // The registry key name must stay stable for existing archives to load.
            sClassId = ZenraRo.FunctionBus.ClassRegistry.Instance.RegisterSerializableClass("E2EProfile", CreateFromBinaryData);
        }
        #endregion
    }
}
