// Stand-in for the host's AFDX network model (namespace AFDXDataModel.NET): an application of an equipment, kept in memory.
using System.Collections.Generic;

namespace AFDXDataModel.NET
{
    public interface IApplication
    {
        string Name { get; }

        uint SourceIPAddress { get; }

        Dictionary<CVirtualLinkID, IVirtualLink> RxVirtualLinks { get; }

        Dictionary<CVirtualLinkID, IVirtualLink> TxVirtualLinks { get; }
    }
}
