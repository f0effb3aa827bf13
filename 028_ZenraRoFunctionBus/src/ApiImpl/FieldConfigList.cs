namespace ZenraRo.FunctionBus.ApiImpl
{
	using System.Collections.Generic;
    using System.Linq;

	internal class FieldConfigList : FieldConfigListBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IFieldConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IFieldConfig>
	{
		// attributes
		internal static ZenraRo.FunctionBus.Uuid sClassId;

		// object read from binary
		public static ISerializable CreateFromBinaryData(ZenraRo.FunctionBus.BinaryReadArchive archive) { return new FieldConfigList(archive); }
        // ISerializable.GetUniqueClassId
        public override ZenraRo.FunctionBus.Uuid UniqueClassId { get { return sClassId; } }
		
		// constructors
		protected FieldConfigList(ZenraRo.FunctionBus.BinaryReadArchive archive) 
			: base(archive) 
		{
		}

        public FieldConfigList()
            : base()
		{
		}

		// attribute getters
        //  EmptyList
		public static FieldConfigList EmptyList
		{
			get { return sEmptyList; }
		}

		// operations
		internal static void RegisterForSerialization() 
		{ 
			sClassId = ZenraRo.FunctionBus.ClassRegistry.Instance.RegisterSerializableClass ("SOMEIPBindingTag::FieldConfigList", CreateFromBinaryData) ;
		}
		// static object as null value
internal static FieldConfigList sEmptyList = new FieldConfigList();

	}
}
