// Stand-in for the host's AFDX network model (namespace AFDXDataModel.NET): the messages of a system, kept in memory.
using System.Collections.Generic;

namespace AFDXDataModel.NET
{
    public interface IMessages : IDictionary<CMessageID, IMessage>
    {
        IMessage FindMessage(CVirtualLinkID virtualLink, ushort srcPort, ushort dstPort);
    }
}
