// Stand-in for the host's AFDX network model (namespace AFDXDataModel.NET): the network of a database, kept in memory.
using System.Collections.Generic;

namespace AFDXDataModel.NET
{
    public class AFDXSystem : ISystem
    {
        public AFDXSystem()
        {
            Equipments = new Dictionary<string, IEquipment>();
            Applications = new Dictionary<string, IApplication>();
            VirtualLinks = new Dictionary<CVirtualLinkID, IVirtualLink>();
            Messages = new Messages();
        }

        public Dictionary<string, IEquipment> Equipments { get; private set; }

        public Dictionary<string, IApplication> Applications { get; private set; }

        public Dictionary<CVirtualLinkID, IVirtualLink> VirtualLinks { get; private set; }

        public IMessages Messages { get; private set; }
    }
}
