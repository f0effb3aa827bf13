namespace ZenraRo.FunctionBus.ApiImpl
{
	using System.Collections.Generic;
    using System.Linq;

	internal class MethodConfigList : MethodConfigListBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IMethodConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IMethodConfig>
	{
		// attributes
		internal static ZenraRo.FunctionBus.Uuid sClassId;

		// object read from binary
		public static ISerializable CreateFromBinaryData(ZenraRo.FunctionBus.BinaryReadArchive archive) { return new MethodConfigList(archive); }
        // ISerializable.GetUniqueClassId
        public override ZenraRo.FunctionBus.Uuid UniqueClassId { get { return sClassId; } }
		
		// constructors
		protected MethodConfigList(ZenraRo.FunctionBus.BinaryReadArchive archive) 
			: base(archive) 
		{
		}

        public MethodConfigList()
            : base()
		{
		}

		// attribute getters
        //  EmptyList
		public static MethodConfigList EmptyList
		{
			get { return sEmptyList; }
		}

		// operations
		internal static void RegisterForSerialization() 
		{ 
			sClassId = ZenraRo.FunctionBus.ClassRegistry.Instance.RegisterSerializableClass ("SOMEIPBindingTag::MethodConfigList", CreateFromBinaryData) ;
		}
		// static object as null value
internal static MethodConfigList sEmptyList = new MethodConfigList();

	}
}
