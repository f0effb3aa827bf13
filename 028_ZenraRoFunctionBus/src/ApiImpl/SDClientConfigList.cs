/*
 * Concrete client-config list that hooks the chain into the class registry and offers one shared
 * empty instance. RegisterForSerialization stores the class id the registry returns and hands it
 * CreateFromBinaryData as the factory that calls the archive constructor. UniqueClassId reports
 * that stored id, so registration must run before WriteToBinary.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    using ZenraRo.FunctionBus.Editing;                     // For: ZenraRo.FunctionBus.Editing.ISDClientConfig
    using ZenraRo.FunctionBus;                             // For: ZenraRo.FunctionBus.ISDClientConfig

    internal class SDClientConfigList : SDClientConfigListBase, IList<ZenraRo.FunctionBus.ISDClientConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.ISDClientConfig>
    {
        internal static Uuid sClassId;

        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
        {
            return new SDClientConfigList(archive);
        }

        /// From IFunctionObjectBase
        public override Uuid UniqueClassId { get { return sClassId; } }

        protected SDClientConfigList(BinaryReadArchive archive) : base(archive)
        {
        }

        public SDClientConfigList()
                : base()
        {
        }

        public static SDClientConfigList EmptyList
        {
            // Every caller gets the same instance, so an element added through it shows up for all
            // of them.
            get { return sEmptyList; }
        }
        
        internal static void RegisterForSerialization()
        {
            sClassId = ZenraRo.FunctionBus.ClassRegistry.Instance.RegisterSerializableClass( "SOMEIPBindingTag::SDClientConfigList",
            new System.Func<ZenraRo.FunctionBus.BinaryReadArchive, ZenraRo.FunctionBus.ISerializable>( SDClientConfigList.CreateFromBinaryData ) );
        }

        internal static SDClientConfigList sEmptyList = new SDClientConfigList();
    }
}
