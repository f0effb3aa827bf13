using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.ApiImpl
{
    /// <summary>
    /// A single data id value.
    /// </summary>
    internal class DataId : HandledSerializableObject2, ZenraRo.FunctionBus.Editing.IDataId
    {
        /// <summary>
        /// A single unsigned value; zero is both the default and the value a new instance starts
        /// with.
        /// </summary>
        private uint mValue;
        #region Properties
        public virtual uint Value
        {
            set { mValue = value; }
            get
            {
                return mValue;
            }
        }
        /// <summary>
        /// Sets the 'Value' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeValue(uint aUint32)
        {
            // Routed through the virtual setter so overrides apply.
            Value = aUint32;
        }
        #endregion
        #region Unique Class Id
        /// <summary>
        /// Creates an instance from the given archive
        /// </summary>
        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
        {
            // Used as the factory the registry calls for this class id.
            return new DataId(archive);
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
        protected DataId(ZenraRo.FunctionBus.BinaryReadArchive archive)
            : base(archive) 
        {
            /* Attributes from Model: DataId */
            System.UInt32 value = 0;
            // Read after the base data, matching SerializeData.
            archive.Get(ref value);
            Value = value;
        }
        /// <summary>
        /// Non-serialization constructor
        /// </summary>
        public DataId() : 
            base()
        {}
        /// <summary>
        /// Serializes all attributes, associations and compositions
        /// </summary>
        protected override void SerializeData(BinaryWriteArchive archive)
        {
            // Base data first, then Value; the archive constructor relies on this order.
            base.SerializeData(archive);
            /* Attributes from Model */
            archive.Add(Value);
        }
        #region FunctionObject - Factory Methods & Unique id
        /// <summary>
        /// Registers the unique class-id with the central registry.
        /// </summary>
        internal static void RegisterForSerialization()
        {
            // The registry key name must stay stable for existing archives to load.
            sClassId = ZenraRo.FunctionBus.ClassRegistry.Instance.RegisterSerializableClass("DataId", CreateFromBinaryData);
        }
        #endregion
    }
}
