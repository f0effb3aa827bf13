/*
 * Concrete serialization-config list that joins the chain to the class registry and supplies one
 * shared empty instance. RegisterForSerialization saves the class id the registry returns and
 * gives it CreateFromBinaryData as the factory that calls the archive constructor. UniqueClassId
 * returns the saved id, so registration must come before any WriteToBinary call.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    using ZenraRo.FunctionBus.Editing;                     // For: ZenraRo.FunctionBus.Editing.ISerializationConfig
    using ZenraRo.FunctionBus;                             // For: ZenraRo.FunctionBus.ISerializationConfig

    internal class SerializationConfigList : SerializationConfigListBase, IList<ZenraRo.FunctionBus.ISerializationConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.ISerializationConfig>
    {
        internal static Uuid sClassId;

        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
        {
            return new SerializationConfigList(archive);
        }

        /// From IFunctionObjectBase
        public override Uuid UniqueClassId { get { return sClassId; } }

        protected SerializationConfigList(BinaryReadArchive archive) : base(archive)
        {
        }

        public SerializationConfigList()
                : base()
        {
        }

        public static SerializationConfigList EmptyList
        {
            // All callers share this one instance, so adding or removing through it affects each
            // of them.
            get { return sEmptyList; }
        }
        
        internal static void RegisterForSerialization()
        {
            sClassId = ZenraRo.FunctionBus.ClassRegistry.Instance.RegisterSerializableClass( "SOMEIPBindingTag::SerializationConfigList",
            new System.Func<ZenraRo.FunctionBus.BinaryReadArchive, ZenraRo.FunctionBus.ISerializable>( SerializationConfigList.CreateFromBinaryData ) );
        }

        internal static SerializationConfigList sEmptyList = new SerializationConfigList();
    }
}
