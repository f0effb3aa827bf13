using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;



namespace ZenraRo.FunctionBus.ApiImpl 
{
    /// <summary>
    /// A list type that carries an object handle and writes itself to a binary archive
    /// </summary>
    internal abstract class HandleObjectBase : E2EConfigCollectionBase, ISerializable
    , IHandledObject
    , IFunctionObjectBase
    {


        #region Methods

        /// <summary>
        /// The serialization id of the concrete class.
        /// </summary>
        public abstract Uuid UniqueClassId
        {
            // Each concrete class returns the id it got when registered for serialization.
            // WriteToBinary writes it ahead of the data.
            get;
        }

        /// <summary>
        /// Retrieves the handle of this object.
        /// </summary>
        public virtual ulong Handle
        {
            get
            {
                // The handle is fixed for the object's lifetime. A received object keeps the
                // handle from the archive, and a created one gets a fresh handle.
                return mHandle;
            }
        }

        /// <summary>
        /// Writes the class id and the data of this object to the given archive.
        /// </summary>
        public virtual void WriteToBinary( BinaryWriteArchive archive )
        {
            // The hooks bracket the whole write. Anything PreSerialization adds lands in front of
            // the class id.
            PreSerialization( archive );
            // The class id comes before the data so the reading side can pick the matching
            // factory.
            archive.Add( UniqueClassId );
            SerializeData( archive );
            PostSerialization( archive );
        }

        public virtual void PostDeserialization()
        {
        }

        public virtual bool HasImplCache()
        {
            return false;
        }

        public virtual void RefillImplCache()
        {
        }

        #endregion



        #region Constructors

        /// <summary>
        /// Receive constructor
        /// </summary>
        protected HandleObjectBase( BinaryReadArchive archive ) : base( archive )
        {
            // The handle is read after the base constructor has read the elements, mirroring
            // SerializeData: elements first, then handle.
            archive.Get( ref mHandle );
        }

        /// <summary>
        /// Create constructor
        /// </summary>
        protected HandleObjectBase( ) : base( )
        {
            // Only created objects draw a new handle. Received objects must not, or the handle
            // would change across a round trip.
            mHandle = HandleCreator.CreateObjectHandle();
        }


        #endregion


        #region Data members

        /// <summary>
        /// Handle of this object.
        /// </summary>
        private readonly ulong mHandle;

        #endregion

        #region Serialization

        /// <summary>
        /// Send the VO and its handle to the given writer
        /// </summary>
        protected override void SerializeData( BinaryWriteArchive archive )
        {
            // The base writes the elements first. Moving the handle before it would break the
            // receive constructors, which read elements then handle.
            base.SerializeData( archive );
            archive.Add( mHandle );
        }

        /// <summary>
        /// Empty hook for subclasses that need to write before the class id.
        /// </summary>
        protected virtual void PreSerialization( BinaryWriteArchive archive )
        {
        }

        /// <summary>
        /// Empty hook for subclasses that need to write after the object's data.
        /// </summary>
        protected virtual void PostSerialization( BinaryWriteArchive archive )
        {
        }

        #endregion
    }                            
}
