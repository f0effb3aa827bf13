using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;
using System.Collections.Generic;



namespace ZenraRo.FunctionBus.ApiImpl 
{    
    /// <summary>
    /// A special type for lists of event group member objects
    /// </summary>
    internal class EventGroupMemberList : EventGroupMemberListImpl
    , IList<IEventGroupMember>
    , Editing.IEditableList<ZenraRo.FunctionBus.Editing.IEventGroupMember>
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
              return new EventGroupMemberList(archive);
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
        protected EventGroupMemberList( BinaryReadArchive archive ) : base( archive )
        {
           
        }

        /// <summary>
        /// Create constructor
        /// </summary>
        public EventGroupMemberList( ) : base( )
        {

        }
        

        #endregion


        #region Data members

        /// <summary>
        /// The singleton empty element
        /// </summary>
        public static ZenraRo.FunctionBus.ApiImpl.EventGroupMemberList EmptyList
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
            sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::EventGroupMemberList", CreateFromBinaryData);
            
        }


        /// <summary>
        /// Created once during type initialization with a fresh handle.
        /// </summary>
        internal static ZenraRo.FunctionBus.ApiImpl.EventGroupMemberList sEmptyList = new ZenraRo.FunctionBus.ApiImpl.EventGroupMemberList();

        #endregion

    }                            
}
