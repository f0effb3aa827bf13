// Host stand-in for part 031: a node (ECU) of the small CAN database.
using Vector.COMdbLib;

namespace HostStart.NodeSignalPanel031
{
    public class CanNode : INode
    {
        public CanNode(string name, IDBNetwork network)
        {
            Name = name;
            DBNetwork = network;
        }

        public string Name { get; private set; }

        public IDBNetwork DBNetwork { get; private set; }

        public IMappedSignalSet RxSignals { get; } = new ObjectSet();

        public IFrameOrPDUSet RxFrameOrPDUs { get; } = new ObjectSet();

        public IFrameOrPDUSet TxFrameOrPDUs { get; } = new ObjectSet();
    }
}
