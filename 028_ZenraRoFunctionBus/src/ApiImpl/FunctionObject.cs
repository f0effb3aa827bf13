using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.ApiImpl
{
    /// <summary>
    /// Common base for the serializable binding objects; it adds a handle and the class-id framing
    /// on write.
    /// </summary>
    internal abstract class FunctionObject : ProviderSpecificBase, ISerializable, SOMEIPBindingTag, IFunctionObjectBase
    {
        #region Unique Class Id
        /// <summary>
        /// The UUID making this class unique. The id's for all classes available at runtime are registered in the central ClassRegistry.
        /// </summary>
        public abstract ZenraRo.FunctionBus.Uuid UniqueClassId { get; }
        #endregion
        /// <summary>
        /// Every generated object will get an unique handle, even if they refer
        /// to the same object at model level.
        /// </summary>
        private readonly ulong mHandle;
        /// <summary>
        /// The implementation-ID of the object.
        /// </summary>
        public virtual ulong Handle
        {
            get
            {
                // The handle is read-only after construction: it is either freshly created or
                // restored from the archive.
                return mHandle;
            }
        }
        #region De- and Serialization
        /// <summary>
        /// Serializes the object and all its children to a binary stream
        /// </summary>
        public virtual void WriteToBinary(BinaryWriteArchive archive)
        {
            // Writes the class id before the data so that a reader can pick the factory, then the
            // data, with hooks around both.
            PreSerialization(archive);
            archive.Add(UniqueClassId);
            SerializeData(archive);
            PostSerialization(archive);
        }
        /// <summary>
        /// Not used
        /// </summary>
        public virtual void PostDeserialization() {}
        /// <summary>
        /// Not used
        /// </summary>
        public virtual bool HasImplCache() { return false; }
        /// <summary>
        /// Not used
        /// </summary>
        public virtual void RefillImplCache() {}
        /// <summary>
        /// Fake de-serialization constructor embedding the type name into the method
        /// </summary>
        protected FunctionObject(ZenraRo.FunctionBus.BinaryReadArchive archive)
            : base(archive) 
        {
            // The handle comes after the ProviderSpecificBase fields, matching SerializeData; a
            // loaded object keeps its stored handle.
            archive.Get(ref mHandle);
        }
        /// <summary>
        /// Non-serialization constructor
        /// </summary>
        protected FunctionObject()
        {
            // Every new object takes a fresh handle, even two that stand for the same model
            // element.
            mHandle = ZenraRo.FunctionBus.ApiImpl.HandleCreator.CreateObjectHandle();
        }
        /// <summary>
        /// For every attribute, association and composition this method will be called when
        /// writing the object to a binary stream.
        /// </summary>
        protected override void SerializeData(BinaryWriteArchive archive)
        {
            base.SerializeData(archive);
            // Written after the base data; a subclass writes its fields after this handle.
            archive.Add(mHandle);
        }
        /// <summary>
        /// Allows to do own stuff prior to the whole serialization of the object
        /// </summary>
        protected virtual void PreSerialization(BinaryWriteArchive archive) {}
        /// <summary>
        /// Allows to do own stuff after the whole serialization of the object
        /// </summary>
        protected virtual void PostSerialization(BinaryWriteArchive archive) {}
        #endregion
    }
}
