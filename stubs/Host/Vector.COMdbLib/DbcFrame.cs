// Stand-in for the database library's CAN message (namespace Vector.COMdbLib): a message of a CAN database file.
namespace Vector.COMdbLib
{
    public class DbcFrame : IFrameOrPDU
    {
        public DbcFrame(string name, uint id, IAttributeAccess attributes)
        {
            Name = name;
            ID = id;
            Attributes = attributes;
        }

        public string Name { get; private set; }

        public uint ID { get; private set; }

        public IAttributeAccess Attributes { get; private set; }

        public System.Collections.Generic.ICollection<string> TxNodes { get; } = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Signals are not modelled in this stub: both MappedSignals views are always empty, while
        /// the library lists the signals of the message.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IMappedSignal> MappedSignals
        {
            get { return new IMappedSignal[0]; }
        }

        INodeSet IFrameOrPDU.TxNodes
        {
            get
            {
                ObjectSet nodes = new ObjectSet();
                foreach (string name in TxNodes)
                {
                    nodes.Add(new DbcNode(name, null));
                }
                return nodes;
            }
        }

        IMappedSignalSet IFrameOrPDU.MappedSignals
        {
            get { return new ObjectSet(); }
        }

        public uint Bytecount { get; set; }

        public IDBNetwork DBNetwork { get; set; }

        public INodeSet RxNodes { get; } = new ObjectSet();
    
        System.Collections.Generic.IList<Vector.COMdbLib.IMappedPDU> Vector.COMdbLib.IFrameOrPDU.MappedPDUs
        {
            get { return new System.Collections.Generic.List<Vector.COMdbLib.IMappedPDU>(); }
        }

        public string Comment { get; set; } = "";
    }
}
