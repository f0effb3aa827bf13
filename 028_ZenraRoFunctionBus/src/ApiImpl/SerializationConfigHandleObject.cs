/*
 * Equips the serialization-config collection with an object handle and the top-level write
 * sequence. WriteToBinary runs the pre-hook, writes the class id, then SerializeData, then the
 * post-hook. A new object gets its handle from HandleCreator and a read object gets it from the
 * archive, so the handle stays the same over a write and a read.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    abstract internal class SerializationConfigHandleObject : SerializationConfigCollectionBase, ISerializable, ISerializationConfigHandleObject, IFunctionObjectBase
    {
        public abstract Uuid UniqueClassId { get; }

        public virtual ulong Handle
        {
            get
            {
                return mHandle;
            }
        }

        public virtual void WriteToBinary( BinaryWriteArchive archive )
        {
            PreSerialization( archive );
            archive.Add( UniqueClassId );
            SerializeData( archive );
            PostSerialization( archive );
        }

        public virtual void PostDeserialization()
        {
        }

        public virtual bool HasImplCache()
        {
            // Nothing is cached at this level, so RefillImplCache does nothing.
            return false;
        }

        public virtual void RefillImplCache()
        {
        }

        protected SerializationConfigHandleObject(BinaryReadArchive archive) : base(archive)
        {
            archive.Get( ref mHandle );
        }

        protected SerializationConfigHandleObject()
        {
            mHandle = HandleCreator.CreateObjectHandle();
        }

        private readonly ulong mHandle;

        // Serializes the members. Used by derived classes.
        protected override void SerializeData( BinaryWriteArchive archive )
        {
            base.SerializeData( archive );
            // Placed after the elements because the archive constructors read the base elements
            // first and the handle second.
            archive.Add( mHandle );
        }

        protected virtual void PreSerialization( BinaryWriteArchive archive )
        {
        }

        protected virtual void PostSerialization( BinaryWriteArchive archive )
        {
        }
    }
}
