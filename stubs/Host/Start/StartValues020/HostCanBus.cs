// Host stand-in for part 020: the CAN network of the database file.
using Vector.COMdbLib;

namespace HostStart.StartValues020
{
    public class HostCanBus : ICANBus
    {
        public HostCanBus(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        // The start values window reads only the network's kind and name.
        public IDatabaseObject Database
        {
            get { return null; }
        }

        public IFrameSet Frames
        {
            get { return null; }
        }

        public IFrameOrPDUSet FrameOrPDUs
        {
            get { return null; }
        }

        public IAttributeValueSet Attributes
        {
            get { return null; }
        }

        public INodeSet Nodes
        {
            get { return null; }
        }

        INodes ICANBus.Nodes
        {
            get { return null; }
        }

        public ICANFrames CANFrames
        {
            get { return null; }
        }
    }
}
