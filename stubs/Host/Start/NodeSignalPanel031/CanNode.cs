// Host stand-in for part 031: a node (ECU) of the small CAN database.
using Vector.COMdbLib;

namespace HostStart.NodeSignalPanel031
{
    public class CanNode : INode, IAttributeAccess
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

        public IAttributeAccess Attributes
        {
            get { return this; }
        }

        public AttributeResult GetStringValue(string name, ref string value)
        {
            return AttributeResult.NotFound;
        }

        public AttributeResult GetNumberValue(string name, ref double value)
        {
            return AttributeResult.NotFound;
        }

        public bool IsAttributeDefault(string name)
        {
            return true;
        }

        public IAttributeDefinitionSet AllAttributeDefinitions
        {
            get { return null; }
        }

        public IAttributeValueSet AttributeValues
        {
            get { return null; }
        }
    }
}
