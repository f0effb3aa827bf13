// Host stand-in for part 007: a packet (frame) of the AFDX database with its signals and its virtual-link attributes.
using System.Collections.Generic;
using Vector.COMdbLib;

namespace HostStart.AfdxIG007
{
    public class AfdxIGPacket : IFrame
    {
        public AfdxIGPacket(string name, uint id, uint bytecount, AfdxIGAttributes attributes)
        {
            Name = name;
            ID = id;
            Bytecount = bytecount;
            Attributes = attributes;
        }

        public string Name { get; private set; }

        public uint ID { get; private set; }

        public uint Bytecount { get; private set; }

        public IDBNetwork DBNetwork { get; set; }

        public List<AfdxIGSignal> Signals { get; } = new List<AfdxIGSignal>();

        public IEnumerable<IMappedSignal> MappedSignals
        {
            get { return Signals; }
        }

        public IAttributeValueSet Attributes { get; private set; }
    }
}
