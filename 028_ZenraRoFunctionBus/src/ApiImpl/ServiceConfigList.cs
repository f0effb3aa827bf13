namespace ZenraRo.FunctionBus.ApiImpl
{
    using System.Linq;

	internal class ServiceConfigList : ServiceConfigListBase, ZenraRo.FunctionBus.IObjectList<ZenraRo.FunctionBus.IServiceConfig>, ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IServiceConfig>
	{
		// attributes
		internal static ZenraRo.FunctionBus.Uuid sClassId;

		// object read from binary
		public static ISerializable CreateFromBinaryData(ZenraRo.FunctionBus.BinaryReadArchive archive) { return new ServiceConfigList(archive); }
        // ISerializable.GetUniqueClassId
        public override ZenraRo.FunctionBus.Uuid UniqueClassId { get { return sClassId; } }
		
		// constructors
		protected ServiceConfigList(ZenraRo.FunctionBus.BinaryReadArchive archive) 
			: base(archive) 
		{
		}

        public ServiceConfigList()
            : base()
		{
		}

		// attribute getters
        //  EmptyList
		public static ServiceConfigList EmptyList
		{
			get { return sEmptyList; }
		}

		// operations
		internal static void RegisterForSerialization() 
		{ 
			sClassId = ZenraRo.FunctionBus.ClassRegistry.Instance.RegisterSerializableClass ("SOMEIPBindingTag::ServiceConfigList", CreateFromBinaryData) ;
		}
		// static object as null value
internal static ServiceConfigList sEmptyList = new ServiceConfigList();

	}
}
