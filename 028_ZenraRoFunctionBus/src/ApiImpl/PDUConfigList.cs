namespace ZenraRo.FunctionBus.ApiImpl
{
	using System.Collections.Generic;
    using System.Linq;

	internal class PDUConfigList : PduConfigListBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IPDUConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IPDUConfig>
	{
		// attributes
		internal static ZenraRo.FunctionBus.Uuid sClassId;

		// object read from binary
		public static ISerializable CreateFromBinaryData(ZenraRo.FunctionBus.BinaryReadArchive archive) { return new PDUConfigList(archive); }
        // ISerializable.GetUniqueClassId
        public override ZenraRo.FunctionBus.Uuid UniqueClassId { get { return sClassId; } }
		
		// constructors
		protected PDUConfigList(ZenraRo.FunctionBus.BinaryReadArchive archive) 
			: base(archive) 
		{
		}

        public PDUConfigList()
            : base()
		{
		}

		// attribute getters
        //  EmptyList
		public static PDUConfigList EmptyList
		{
			get { return sEmptyList; }
		}

		// operations
		internal static void RegisterForSerialization() 
		{ 
			sClassId = ZenraRo.FunctionBus.ClassRegistry.Instance.RegisterSerializableClass ("SOMEIPBindingTag::PDUConfigList", CreateFromBinaryData) ;
		}
		// static object as null value
internal static PDUConfigList sEmptyList = new PDUConfigList();

	}
}
