// Stand-in for the host's AFDX network model (namespace AFDXDataModel.NET): a message, kept in memory.
namespace AFDXDataModel.NET
{
    public class Message : IMessage
    {
        public Message(string name, IVirtualLink virtualLink, ushort srcPort, ushort dstPort, uint srcIP)
        {
            Name = name;
            Identifier = new CMessageID(virtualLink, srcPort, dstPort);
            SrcIP = srcIP;
            DBCIdentifier = ((long)virtualLink.Identifier.Value << 16) | dstPort;
        }

        public string Name { get; private set; }

        public CMessageID Identifier { get; private set; }

        public IVirtualLink VirtualLink
        {
            get { return Identifier.VirtualLink; }
        }

        public long SrcIP { get; private set; }

        public long DBCIdentifier { get; set; }
    }
}
