// Host stand-in for part 031: a CAN frame of the small CAN database (no attributes are defined).
using Vector.COMdbLib;

namespace HostStart.NodeSignalPanel031
{
    public class CanFrame : ICANFrame, IAttributes, IAttributeAccess
    {
        public CanFrame(string name, uint id, int dlc, IDBNetwork network)
        {
            Name = name;
            ID = id;
            DLC = dlc;
            DBNetwork = network;
        }

        public string Name { get; private set; }

        public uint ID { get; private set; }

        public int DLC { get; private set; }

        public uint Bytecount
        {
            get { return (uint)DLC; }
        }

        public IDBNetwork DBNetwork { get; private set; }

        public IMappedSignalSet MappedSignals { get; } = new ObjectSet();

        public INodeSet TxNodes { get; } = new ObjectSet();

        public INodeSet RxNodes { get; } = new ObjectSet();

        public IAttributes Attributes
        {
            get { return this; }
        }

        public AttributeResult GetNumberValue(string name, ref double value)
        {
            return AttributeResult.NotFound;
        }

        public AttributeResult GetStringValue(string name, ref string value)
        {
            return AttributeResult.NotFound;
        }

        IAttributeAccess IFrameOrPDU.Attributes
        {
            get { return this; }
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
    
        System.Collections.Generic.IList<Vector.COMdbLib.IMappedPDU> Vector.COMdbLib.IFrameOrPDU.MappedPDUs
        {
            get { return new System.Collections.Generic.List<Vector.COMdbLib.IMappedPDU>(); }
        }

        string IFrameOrPDU.Comment
        {
            get { return ""; }
        }
    }
}
