using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;
using System.Collections.Generic;



namespace ZenraRo.FunctionBus.ApiImpl 
{    
    /// <summary>
    /// A special type for lists of event group PDU member objects
    /// </summary>
    internal class EventGroupPDUMemberList : EventGroupPDUMemberListImpl
    , IList<IEventGroupPDUMember>
    , Editing.IEditableList<ZenraRo.FunctionBus.Editing.IEventGroupPDUMember>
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
              return new EventGroupPDUMemberList(archive);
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
        protected EventGroupPDUMemberList( BinaryReadArchive archive ) : base( archive )
        {
           
        }

        /// <summary>
        /// Create constructor
        /// </summary>
        public EventGroupPDUMemberList( ) : base( )
        {

        }
        

        #endregion


        #region Data members

        /// <summary>
        /// The singleton empty element
        /// </summary>
        public static ZenraRo.FunctionBus.ApiImpl.EventGroupPDUMemberList EmptyList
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
            sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::EventGroupPDUMemberList", CreateFromBinaryData);
            
        }


        /// <summary>
        /// Created once during type initialization with a fresh handle.
        /// </summary>
        internal static ZenraRo.FunctionBus.ApiImpl.EventGroupPDUMemberList sEmptyList = new ZenraRo.FunctionBus.ApiImpl.EventGroupPDUMemberList();

        #endregion

    }                            
}
