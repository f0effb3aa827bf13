// Host stand-in for part 006: the AFDX network the host loads from its database, here a small one built in memory:
// two end systems with three applications, four virtual links and a message on each link.
using AFDXDataModel.NET;

namespace HostStart.Afdx006
{
    /// <summary>
    /// Builds a fixed AFDX system: four virtual links, two equipments holding three applications,
    /// three messages. Display and CabinControl send each other VL_Cockpit and VL_Cabin; VL_Engine
    /// has no receiver, VL_Unused no user.
    /// </summary>
    public static class AfdxNetwork
    {
        public static AFDXSystem Create()
        {
            AFDXSystem system = new AFDXSystem();
            VirtualLink vl1 = AddLink(system, 0x0101, "VL_Cockpit");
            VirtualLink vl2 = AddLink(system, 0x0102, "VL_Engine");
            VirtualLink vl3 = AddLink(system, 0x0201, "VL_Cabin");
            VirtualLink vl4 = AddLink(system, 0x0202, "VL_Unused");

            Equipment es1 = new Equipment("ES_Flight");
            Application display = AddApplication(system, es1, "Display", 0x0A010101);
            display.TxVirtualLinks.Add(vl1.Identifier, vl1);
            display.RxVirtualLinks.Add(vl3.Identifier, vl3);
            Application engine = AddApplication(system, es1, "EngineMonitor", 0x0A010102);
            engine.TxVirtualLinks.Add(vl2.Identifier, vl2);
            system.Equipments.Add(es1.Name, es1);

            Equipment es2 = new Equipment("ES_Cabin");
            Application cabin = AddApplication(system, es2, "CabinControl", 0x0A020101);
            cabin.TxVirtualLinks.Add(vl3.Identifier, vl3);
            cabin.RxVirtualLinks.Add(vl1.Identifier, vl1);
            system.Equipments.Add(es2.Name, es2);

            Messages messages = (Messages)system.Messages;
            messages.Add(new Message("Altitude", vl1, 0x10, 0x10, display.SourceIPAddress));
            messages.Add(new Message("EngineSpeed", vl2, 0x20, 0x20, engine.SourceIPAddress));
            messages.Add(new Message("CabinTemp", vl3, 0x30, 0x30, cabin.SourceIPAddress));
            return system;
        }

        private static VirtualLink AddLink(AFDXSystem system, ushort id, string name)
        {
            VirtualLink link = new VirtualLink(id, name);
            system.VirtualLinks.Add(link.Identifier, link);
            return link;
        }

        private static Application AddApplication(AFDXSystem system, Equipment equipment, string name, uint sourceIP)
        {
            Application application = new Application(name, sourceIP);
            equipment.Applications.Add(name, application);
            system.Applications.Add(name, application);
            return application;
        }
    }
}
