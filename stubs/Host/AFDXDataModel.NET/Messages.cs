// Stand-in for the host's AFDX network model (namespace AFDXDataModel.NET): the messages of a system, kept in memory.
using System.Collections.Generic;

namespace AFDXDataModel.NET
{
    public class Messages : Dictionary<CMessageID, IMessage>, IMessages
    {
        public void Add(IMessage message)
        {
            Add(message.Identifier, message);
        }

        /// <summary>
        /// The message on the virtual link whose source or destination port is one of the two ports.
        /// </summary>
        public IMessage FindMessage(CVirtualLinkID virtualLink, ushort srcPort, ushort dstPort)
        {
            foreach (IMessage message in Values)
            {
                if (message.Identifier.VirtualLink.Identifier.Equals(virtualLink) &&
                    (message.Identifier.SrcPort == srcPort || message.Identifier.DstPort == dstPort))
                {
                    return message;
                }
            }
            return null;
        }
    }
}
