// Stand-in for the host's AFDX network model (namespace AFDXDataModel.NET): the identifier of a message (virtual link and its two port numbers), kept in memory.
using System;

namespace AFDXDataModel.NET
{
    public class CMessageID : IEquatable<CMessageID>
    {
        public CMessageID(IVirtualLink virtualLink, ushort srcPort, ushort dstPort)
        {
            VirtualLink = virtualLink;
            SrcPort = srcPort;
            DstPort = dstPort;
        }

        public IVirtualLink VirtualLink { get; private set; }

        public ushort SrcPort { get; private set; }

        public ushort DstPort { get; private set; }

        public bool Equals(CMessageID other)
        {
            return other != null && Equals(other.VirtualLink.Identifier, VirtualLink.Identifier) && other.SrcPort == SrcPort && other.DstPort == DstPort;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CMessageID);
        }

        public override int GetHashCode()
        {
            return (VirtualLink.Identifier.GetHashCode() << 16) ^ (SrcPort << 8) ^ DstPort;
        }
    }
}
