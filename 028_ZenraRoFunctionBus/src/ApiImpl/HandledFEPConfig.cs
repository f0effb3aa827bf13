/*
 * Adds a fixed object handle and the write entry point to FEPConfigBase. New objects take a fresh
 * handle from HandleCreator, while the archive constructor reads the stored one, so a handle
 * survives a save and load. WriteToBinary runs the pre hook, writes the concrete class id, runs
 * the SerializeData chain and then runs the post hook.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    using System.Runtime.InteropServices;
    using ZenraRo.FunctionBus;
    using ZenraRo.FunctionBus.Editing;
    
    
    [ComVisible(false)]
    internal abstract class HandledFEPConfig : global::ZenraRo.FunctionBus.ApiImpl.FEPConfigBase, global::ZenraRo.FunctionBus.ISerializable, SOMEIPBindingTag, IFunctionObjectBase
    {
        /// <summary>
        /// Readonly, so only the two constructors below can set it.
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
            // Subclasses may override PreSerialization and PostSerialization; both are empty here.
            this.PreSerialization(archive);
            // UniqueClassId is abstract, so the id written here is the one the concrete class
            // obtained from the registry.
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
            // Always false at this level, unless a derived class overrides it.
            return false;
        }
    
        public virtual void RefillImplCache()
        {
        }
    
        protected HandledFEPConfig(global::ZenraRo.FunctionBus.BinaryReadArchive archive) : 
                base(archive)
        {
            // Reading straight into the readonly field is allowed because this is a constructor.
            // In the stream the handle sits after the FEP and AEP proxy references, because the
            // base constructor reads those first.
            archive.Get(ref this.mHandle);
        }
    
        protected HandledFEPConfig()
        {
            this.mHandle = HandleCreator.CreateObjectHandle();
        }
    
        protected override void SerializeData(global::ZenraRo.FunctionBus.BinaryWriteArchive archive)
        {
            base.SerializeData(archive);
            // Appended after the base data, which is the same position the archive constructor
            // reads it from.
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
