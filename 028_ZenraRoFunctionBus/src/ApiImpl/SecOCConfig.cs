using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.ApiImpl
{
    /// <summary>
    /// Binds a SecOC profile to a data id and a freshness value id for one secured element.
    /// </summary>
    internal class SecOCConfig : HandledSerializableObject2, ZenraRo.FunctionBus.Editing.ISecOCConfig
    {
        /// <summary>
        /// A reference to a shared profile, written as a serializable object and possibly null.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.ISecOCProfile mProfile;
        private uint mDataId;
        private uint mFreshnessValueId;
        #region Properties
        ZenraRo.FunctionBus.ISecOCProfile ZenraRo.FunctionBus.ISecOCConfig.Profile
        {
            get { return this.Profile; }
        }
        public virtual ZenraRo.FunctionBus.Editing.ISecOCProfile Profile
        {
            set { mProfile = value; }
            get
            {
                return mProfile;
            }
        }
        /// <summary>
        /// Sets the 'Profile' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeProfile(ZenraRo.FunctionBus.Editing.ISecOCProfile aISecOCProfile)
        {
            Profile = aISecOCProfile;
        }
        public virtual uint DataId
        {
            set { mDataId = value; }
            get
            {
                return mDataId;
            }
        }
        /// <summary>
        /// Sets the 'DataId' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeDataId(uint aUint32)
        {
            DataId = aUint32;
        }
        /// <summary>
        /// If set to 0, this value is not included in the integrity calculation.
        /// </summary>
        public virtual uint FreshnessValueId
        {
            // Zero is a meaningful setting here, per the summary above, and is also the default
            // for a new instance.
            set { mFreshnessValueId = value; }
            get
            {
                return mFreshnessValueId;
            }
        }
        /// <summary>
        /// Sets the 'FreshnessValueId' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeFreshnessValueId(uint aUint32)
        {
            FreshnessValueId = aUint32;
        }
        #endregion
        #region Unique Class Id
        /// <summary>
        /// Creates an instance from the given archive
        /// </summary>
        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
        {
            // Used as the factory the registry calls for this class id.
            return new SecOCConfig(archive);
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
        protected SecOCConfig(ZenraRo.FunctionBus.BinaryReadArchive archive)
            : base(archive) 
        {
            /* Attributes from Model: SecOCConfig */
            /* Association Profile */
            archive.GetSerializableObject(this.SetProfile);
            // Profile is read first, then DataId and FreshnessValueId, matching SerializeData.
            System.UInt32 dataid = 0;
            archive.Get(ref dataid);
            DataId = dataid;
            System.UInt32 freshnessvalueid = 0;
            archive.Get(ref freshnessvalueid);
            FreshnessValueId = freshnessvalueid;
        }
        /// <summary>
        /// Non-serialization constructor
        /// </summary>
        public SecOCConfig() : 
            base()
        {}
        /// <summary>
        /// Serializes all attributes, associations and compositions
        /// </summary>
        protected override void SerializeData(BinaryWriteArchive archive)
        {
            // Write order Profile, DataId, FreshnessValueId must mirror the archive constructor.
            base.SerializeData(archive);
            /* Attributes from Model */
            /* Association Profile */
            archive.AddSerializableObject(Profile);
            archive.Add(DataId);
            archive.Add(FreshnessValueId);
        }
        /// <summary>
        /// 'Profile' association is set
        /// </summary>
        private void SetProfile(ISerializable loaded) { Profile = (ZenraRo.FunctionBus.Editing.ISecOCProfile)loaded; }
        #region FunctionObject - Factory Methods & Unique id
        /// <summary>
        /// Registers the unique class-id with the central registry.
        /// </summary>
        internal static void RegisterForSerialization()
        {
            // The registry key name must stay stable for existing archives to load.
            sClassId = ZenraRo.FunctionBus.ClassRegistry.Instance.RegisterSerializableClass("SecOCConfig", CreateFromBinaryData);
        }
        #endregion
    }
}
