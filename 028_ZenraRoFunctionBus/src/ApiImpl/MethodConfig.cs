using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.ApiImpl
{
    /// <summary>
    /// A configured method (or request in terms of functional bus).
    /// </summary>
    internal class MethodConfig : FunctionObject, ZenraRo.FunctionBus.Editing.IMethodConfig
    {
        /// <summary>
        /// The associated function, written as a serializable object reference; it may be null.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IFunction mMethod;
        private uint mMethodId;
        #region Properties
        /// <summary>
        /// The innocent method.
        /// </summary>
        ZenraRo.FunctionBus.IFunction ZenraRo.FunctionBus.IMethodConfig.Method
        {
            get { return this.Method; }
        }
        /// <summary>
        /// The innocent method.
        /// </summary>
        public virtual ZenraRo.FunctionBus.Editing.IFunction Method
        {
            set { mMethod = value; }
            get
            {
                // Returns whatever the archive or a setter stored, with no check for null.
                return mMethod;
            }
        }
        /// <summary>
        /// Sets the 'Method' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeMethod(ZenraRo.FunctionBus.Editing.IFunction aIFunction)
        {
            // Routed through the virtual setter so overrides apply.
            Method = aIFunction;
        }
        /// <summary>
        /// Id of this requests
        /// </summary>
        public virtual uint MethodId
        {
            set { mMethodId = value; }
            get
            {
                return mMethodId;
            }
        }
        /// <summary>
        /// Sets the 'MethodId' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeMethodId(uint aUint32)
        {
            MethodId = aUint32;
        }
        #endregion
        #region Unique Class Id
        /// <summary>
        /// Creates an instance from the given archive
        /// </summary>
        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
        {
            // Used as the factory the registry calls for this class id.
            return new MethodConfig(archive);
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
        protected MethodConfig(ZenraRo.FunctionBus.BinaryReadArchive archive)
            : base(archive) 
        {
            /* Attributes from Model: MethodConfig */
            archive.GetSerializableObject(this.SetMethod);
            // The method object is read first and the id second, as in SerializeData; swapping
            // them corrupts the load.
            System.UInt32 methodid = 0;
            archive.Get(ref methodid);
            MethodId = methodid;
        }
        /// <summary>
        /// Non-serialization constructor
        /// </summary>
        public MethodConfig() : 
            base()
        {}
        /// <summary>
        /// Serializes all attributes, associations and compositions
        /// </summary>
        protected override void SerializeData(BinaryWriteArchive archive)
        {
            // Field order after the base data is Method then MethodId, mirroring the archive
            // constructor.
            base.SerializeData(archive);
            /* Attributes from Model */
            /* Association Method */
            archive.AddSerializableObject(Method);
            archive.Add(MethodId);
        }
        /// <summary>
        /// 'Method' association is set
        /// </summary>
        private void SetMethod(ISerializable loaded) { Method = (ZenraRo.FunctionBus.Editing.IFunction)loaded; }
        #region FunctionObject - Factory Methods & Unique id
        /// <summary>
        /// Registers the unique class-id with the central registry.
        /// </summary>
        internal static void RegisterForSerialization()
        {
            // The registry key name must stay stable for existing archives to load.
            sClassId = ZenraRo.FunctionBus.ClassRegistry.Instance.RegisterSerializableClass("MethodConfig", CreateFromBinaryData);
        }
        #endregion
    }
}
