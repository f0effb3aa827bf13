// Stand-in for the host's AFDX network model (namespace AFDXDataModel.NET): an equipment (end system), kept in memory.
using System.Collections.Generic;

namespace AFDXDataModel.NET
{
    public interface IEquipment
    {
        string Name { get; }

        Dictionary<string, IApplication> Applications { get; }
    }
}
