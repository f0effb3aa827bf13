// Stand-in for the host's AFDX network model (namespace AFDXDataModel.NET): an application of an equipment, kept in memory.
using System.Collections.Generic;

namespace AFDXDataModel.NET
{
    public class Application : IApplication
    {
        public Application(string name, uint sourceIPAddress)
        {
            Name = name;
            SourceIPAddress = sourceIPAddress;
            RxVirtualLinks = new Dictionary<CVirtualLinkID, IVirtualLink>();
            TxVirtualLinks = new Dictionary<CVirtualLinkID, IVirtualLink>();
        }

        public string Name { get; private set; }

        public uint SourceIPAddress { get; private set; }

        public Dictionary<CVirtualLinkID, IVirtualLink> RxVirtualLinks { get; private set; }

        public Dictionary<CVirtualLinkID, IVirtualLink> TxVirtualLinks { get; private set; }
    }
}
