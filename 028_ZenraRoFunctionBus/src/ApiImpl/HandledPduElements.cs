namespace ZenraRo.FunctionBus.ApiImpl
{
	using System;
    using System.Runtime.InteropServices;
    
	internal abstract class HandledPduElements : ZenraRo.FunctionBus.ApiImpl.PduElementsBase, ISerializable, IHandledPduElements, IFunctionObjectBase
	{
        // ISerializable.GetUniqueClassId
        public abstract ZenraRo.FunctionBus.Uuid UniqueClassId { get; }
        // IFunctionBusObject.Handle
        public virtual System.UInt64 Handle { get { return mHandle  ; } }
        // ISerializable.WriteToBinary (template method)
        public virtual void WriteToBinary(BinaryWriteArchive archive)
        {
            PreSerialization(archive);
            archive.Add(this.UniqueClassId);
            SerializeData (archive);
            PostSerialization(archive);
        }
        // ICacheableObject.PostDeserialization
        public virtual void PostDeserialization() {; }
		// ICacheableObject.HasImplCache
		[return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)]
		public virtual System.Boolean HasImplCache() { return false; }
		public virtual void RefillImplCache() {; }
        // constructors
		protected HandledPduElements(ZenraRo.FunctionBus.BinaryReadArchive archive) : base(archive)
		{
            archive.Get(ref mHandle);
		}
		protected HandledPduElements() : base()
		{
			mHandle = ZenraRo.FunctionBus.ApiImpl.HandleCreator.CreateObjectHandle();
		}
		
		
		private readonly System.UInt64 mHandle;
		
		protected override void SerializeData(BinaryWriteArchive archive)
		{
		    base.SerializeData(archive);
		    archive.Add(mHandle);
		}

        protected virtual void PreSerialization(BinaryWriteArchive archive){ ; }
        protected virtual void PostSerialization(BinaryWriteArchive archive) { ; }
	}
}
