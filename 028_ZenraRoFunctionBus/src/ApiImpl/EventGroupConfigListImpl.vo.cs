using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;



namespace ZenraRo.FunctionBus.ApiImpl 
{    
    /// <summary>
    /// A special type for lists of event group config objects
    /// </summary>
    internal class EventGroupConfigList : EventGroupConfigListImpl
    , IObjectList<IEventGroupConfig>
    , Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IEventGroupConfig>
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
              // Factory registered with the class registry; the receive constructor chain reads
              // elements, then handle.
              return new EventGroupConfigList(archive);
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
        protected EventGroupConfigList( BinaryReadArchive archive ) : base( archive )
        {
           
        }

        /// <summary>
        /// Create constructor
        /// </summary>
        public EventGroupConfigList( ) : base( )
        {

        }
        

        #endregion


        #region Data members

        /// <summary>
        /// The singleton empty element
        /// </summary>
        public static ZenraRo.FunctionBus.ApiImpl.EventGroupConfigList EmptyList
        {
            get
            {
                // Every caller gets one shared instance, so changes to it are seen everywhere.
                return sEmptyList;
            }
        }

        internal static void RegisterForSerialization()
        {
            // The key string ties archived data to this factory, and the returned id is what gets
            // written.
            sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::EventGroupConfigList", CreateFromBinaryData);
            
        }


        /// <summary>
        /// Created once at type initialization with its own handle and lock object.
        /// </summary>
        internal static ZenraRo.FunctionBus.ApiImpl.EventGroupConfigList sEmptyList = new ZenraRo.FunctionBus.ApiImpl.EventGroupConfigList();

        #endregion

    }                            
}
