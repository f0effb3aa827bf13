// Stand-in for the host's AFDX network model (namespace AFDXDataModel.NET): the network of a database, kept in memory.
using System.Collections.Generic;

namespace AFDXDataModel.NET
{
    public interface ISystem
    {
        Dictionary<string, IEquipment> Equipments { get; }

        Dictionary<string, IApplication> Applications { get; }

        Dictionary<CVirtualLinkID, IVirtualLink> VirtualLinks { get; }

        IMessages Messages { get; }
    }
}
