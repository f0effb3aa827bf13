using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;
using System.Collections.Generic;



namespace ZenraRo.FunctionBus.ApiImpl 
{    
    /// <summary>
    /// A special type for lists of E2E config objects
    /// </summary>
    internal class E2EConfigList : E2EConfigListImpl
    , IList<IE2EConfig>
    , Editing.IEditableList<ZenraRo.FunctionBus.Editing.IE2EConfig>
    {

    #region Serialization id 
    /// <summary>
    /// The serialization id for this class
    /// </summary>
    internal static Uuid sClassId;
    #endregion


        #region Async register method
        /// <summary>
        /// Static register  method
        /// </summary>
        public static ISerializable CreateFromBinaryData( BinaryReadArchive archive )
        {
              // Factory registered with the class registry. It builds the list by running the
              // receive constructor chain over the archive.
              return new E2EConfigList(archive);
        }
        #endregion



        /// <summary>
        /// Retrieves the value of the  property.
        /// </summary>
        public override Uuid UniqueClassId
        {
            get
            {
                // This is the id assigned in RegisterForSerialization, and it is only meaningful
                // once that has run.
                return sClassId;
            }
        }
        

        #region Constructors
        /// <summary>
        /// Receive constructor
        /// </summary>
        protected E2EConfigList( BinaryReadArchive archive ) : base( archive )
        {
           
        }

        /// <summary>
        /// Create constructor
        /// </summary>
        public E2EConfigList( ) : base( )
        {

        }
        

        #endregion


        #region Data members

        /// <summary>
        /// The singleton empty element
        /// </summary>
        public static ZenraRo.FunctionBus.ApiImpl.E2EConfigList EmptyList
        {
            get
            {
                // Every caller gets the same instance, so any element added through it is visible
                // to all users of EmptyList.
                return sEmptyList;
            }
        }

        internal static void RegisterForSerialization()
        {
            // The registry key string ties archived data to this factory. The returned id is what
            // UniqueClassId writes, so renaming the key changes what is written.
            sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::E2EConfigList", CreateFromBinaryData);
            
        }


        /// <summary>
        /// Created once during type initialization with a fresh object handle.
        /// </summary>
        internal static ZenraRo.FunctionBus.ApiImpl.E2EConfigList sEmptyList = new ZenraRo.FunctionBus.ApiImpl.E2EConfigList();

        #endregion

    }                            
}
