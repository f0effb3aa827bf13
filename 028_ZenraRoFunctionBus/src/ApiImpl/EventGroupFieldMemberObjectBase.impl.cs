using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;



namespace ZenraRo.FunctionBus.ApiImpl 
{
    /// <summary>
    /// A list type that carries an object handle and writes itself to a binary archive
    /// </summary>
    internal abstract class EventGroupFieldMemberObjectBase : EventGroupFieldMemberCollectionBase, ISerializable
    , IHandledEventGroupFieldMember
    , IFunctionObjectBase
    {


        #region Methods

        /// <summary>
        /// The serialization id of the concrete class.
        /// </summary>
        public abstract Uuid UniqueClassId
        {
            // Each concrete class returns its registered id, which is written ahead of the data.
            get;
        }

        /// <summary>
        /// Retrieves the handle of this object.
        /// </summary>
        public virtual ulong Handle
        {
            get
            {
                // The handle is fixed for the object's lifetime: archived on receive, newly
                // created otherwise.
                return mHandle;
            }
        }

        /// <summary>
        /// Writes the class id and the data of this object to the given archive.
        /// </summary>
        public virtual void WriteToBinary( BinaryWriteArchive archive )
        {
            // The hooks bracket the whole write. PreSerialization output precedes the class id.
            PreSerialization( archive );
            // The class id comes first so the reader can pick the factory.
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
        protected EventGroupFieldMemberObjectBase( BinaryReadArchive archive ) : base( archive )
        {
            // The handle is read after the elements, the same order SerializeData writes them.
            archive.Get( ref mHandle );
        }

        /// <summary>
        /// Create constructor
        /// </summary>
        protected EventGroupFieldMemberObjectBase( ) : base( )
        {
            // Only created objects draw a new handle. Received ones keep the archived handle.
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
            // Elements first, then handle. The receive constructors read in this exact order.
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
        /// Empty hook for subclasses that need to write after the data.
        /// </summary>
        protected virtual void PostSerialization( BinaryWriteArchive archive )
        {
        }

        #endregion
    }                            
}
