using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;
using System.Collections.Generic;



namespace ZenraRo.FunctionBus.ApiImpl 
{    
    /// <summary>
    /// A special type for lists of event group field member objects
    /// </summary>
    internal class EventGroupFieldMemberList : EventGroupFieldMemberListImpl
    , IList<IEventGroupFieldMember>
    , Editing.IEditableList<ZenraRo.FunctionBus.Editing.IEventGroupFieldMember>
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
              // Factory registered with the class registry; it rebuilds the list through the
              // receive constructor chain.
              return new EventGroupFieldMemberList(archive);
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
        protected EventGroupFieldMemberList( BinaryReadArchive archive ) : base( archive )
        {
           
        }

        /// <summary>
        /// Create constructor
        /// </summary>
        public EventGroupFieldMemberList( ) : base( )
        {

        }
        

        #endregion


        #region Data members

        /// <summary>
        /// The singleton empty element
        /// </summary>
        public static ZenraRo.FunctionBus.ApiImpl.EventGroupFieldMemberList EmptyList
        {
            get
            {
                // Every caller gets one shared instance, so elements added to it are seen by all
                // users.
                return sEmptyList;
            }
        }

        internal static void RegisterForSerialization()
        {
            // The key string ties archived data to this factory. The returned id is what
            // UniqueClassId writes.
            sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::EventGroupFieldMemberList", CreateFromBinaryData);
            
        }


        /// <summary>
        /// Created once during type initialization with a fresh handle.
        /// </summary>
        internal static ZenraRo.FunctionBus.ApiImpl.EventGroupFieldMemberList sEmptyList = new ZenraRo.FunctionBus.ApiImpl.EventGroupFieldMemberList();

        #endregion

    }                            
}
