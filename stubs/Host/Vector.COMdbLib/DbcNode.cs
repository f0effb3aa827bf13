// Stand-in for the database library's node (namespace Vector.COMdbLib): a node of a CAN database file.
namespace Vector.COMdbLib
{
    public class DbcNode : INode
    {
        public DbcNode(string name, IAttributeAccess attributes)
        {
            Name = name;
            Attributes = attributes;
        }

        public string Name { get; private set; }

        public IAttributeAccess Attributes { get; private set; }

        public IDBNetwork DBNetwork { get; set; }

        public IMappedSignalSet RxSignals { get; } = new ObjectSet();

        public IFrameOrPDUSet RxFrameOrPDUs { get; } = new ObjectSet();

        public IFrameOrPDUSet TxFrameOrPDUs { get; } = new ObjectSet();
    }
}
