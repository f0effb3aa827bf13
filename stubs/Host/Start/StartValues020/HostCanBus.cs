// Host stand-in for part 020: the CAN network of the database file.
using Vector.COMdbLib;

namespace HostStart.StartValues020
{
    public class HostCanBus : ICANBus
    {
        public HostCanBus(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
