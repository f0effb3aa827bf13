/*
 * Base for archived objects that are not endpoint configurations, such as the event group
 * subscriptions. It gives each one an in-memory Id and Path, a fixed handle and the write entry
 * point. The handle is created by HandleCreator for new objects and read back by the archive
 * constructor, so it survives a round trip. WriteToBinary writes the concrete class id before the
 * data, between two overridable hooks that do nothing here.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    using System.Runtime.InteropServices;
    using ZenraRo.FunctionBus;
    using ZenraRo.FunctionBus.Editing;
    
    
    [ComVisible(false)]
    internal abstract class HandledSerializableObject2 : SerializableBase, global::ZenraRo.FunctionBus.ISerializable, SOMEIPBindingTag, IFunctionObjectBase
    {
        /// <summary>
        /// Id and path of the model object (IFBModelObject); they are not written to the archive.
        /// </summary>
        public virtual ulong Id { get; set; }
        public virtual string Path { get; set; }
        /// <summary>
        /// Readonly handle, written immediately after the SerializableBase data and read back from
        /// that same position.
        /// </summary>
        private readonly ulong mHandle;
    
        public abstract global::ZenraRo.FunctionBus.Uuid UniqueClassId
        {
            get;
        }
    
        public virtual ulong Handle
        {
            get
            {
                return this.mHandle;
            }
        }
    
        public virtual void WriteToBinary(global::ZenraRo.FunctionBus.BinaryWriteArchive archive)
        {
            this.PreSerialization(archive);
            // The class id precedes every data field, so after any PreSerialization output it is
            // the first thing written for the object.
            archive.Add(this.UniqueClassId);
            this.SerializeData(archive);
            this.PostSerialization(archive);
        }
    
        public virtual void PostDeserialization()
        {
        }
    
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool HasImplCache()
        {
            // Returns false and RefillImplCache does nothing, unless a subclass overrides them.
            return false;
        }
    
        public virtual void RefillImplCache()
        {
        }
    
        protected HandledSerializableObject2(global::ZenraRo.FunctionBus.BinaryReadArchive archive) : 
                base(archive)
        {
            // Assigning a readonly field by ref is legal here only because this runs inside a
            // constructor.
            archive.Get(ref this.mHandle);
        }
    
        protected HandledSerializableObject2()
        {
            // Each new object draws its own handle; copies made through the archive keep the
            // stored value instead.
            this.mHandle = HandleCreator.CreateObjectHandle();
        }
    
        protected override void SerializeData(global::ZenraRo.FunctionBus.BinaryWriteArchive archive)
        {
            base.SerializeData(archive);
            archive.Add(this.mHandle);
        }
    
        protected virtual void PreSerialization(global::ZenraRo.FunctionBus.BinaryWriteArchive archive)
        {
        }
    
        protected virtual void PostSerialization(global::ZenraRo.FunctionBus.BinaryWriteArchive archive)
        {
        }
    }
}
