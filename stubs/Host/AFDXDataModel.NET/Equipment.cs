// Stand-in for the host's AFDX network model (namespace AFDXDataModel.NET): an equipment (end system), kept in memory.
using System.Collections.Generic;

namespace AFDXDataModel.NET
{
    public class Equipment : IEquipment
    {
        public Equipment(string name)
        {
            Name = name;
            Applications = new Dictionary<string, IApplication>();
        }

        public string Name { get; private set; }

        public Dictionary<string, IApplication> Applications { get; private set; }
    }
}
