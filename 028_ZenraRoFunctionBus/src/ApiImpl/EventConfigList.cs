namespace ZenraRo.FunctionBus.ApiImpl
{
	using System.Collections.Generic;
    using System.Linq;

	internal class EventConfigList : EventConfigListBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IEventConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IEventConfig>
	{
		// attributes
		internal static ZenraRo.FunctionBus.Uuid sClassId;

		// object read from binary
		public static ISerializable CreateFromBinaryData(ZenraRo.FunctionBus.BinaryReadArchive archive) { return new EventConfigList(archive); }
        // ISerializable.GetUniqueClassId
        public override ZenraRo.FunctionBus.Uuid UniqueClassId { get { return sClassId; } }
		
		// constructors
		protected EventConfigList(ZenraRo.FunctionBus.BinaryReadArchive archive) 
			: base(archive) 
		{
		}

        public EventConfigList()
            : base()
		{
		}

		// attribute getters
        //  EmptyList
		public static EventConfigList EmptyList
		{
			get { return sEmptyList; }
		}

		// operations
		internal static void RegisterForSerialization() 
		{ 
			sClassId = ZenraRo.FunctionBus.ClassRegistry.Instance.RegisterSerializableClass ("SOMEIPBindingTag::EventConfigList", CreateFromBinaryData) ;
		}
		// static object as null value
internal static EventConfigList sEmptyList = new EventConfigList();

	}
}
