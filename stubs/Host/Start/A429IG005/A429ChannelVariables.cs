// Host stand-in: the system variables of the A429 channels (A429::Channel<n>::Active, Tx, Parity, Gap, Baudrate) that the
// host keeps for its A429 hardware, in memory, readable by path.
using ZenraRo.SystemVariables;

namespace HostStart.A429IG005
{
    /// <summary>
    /// The channel variables of an A429 configuration; every channel starts active, sending, odd parity, 12500 baud, gap 4.
    /// </summary>
    public class A429ChannelVariables : SystemVariablesManager, ISystemVariablesValueManager
    {
        public A429ChannelVariables(int channels)
        {
            for (int channel = 1; channel <= channels; channel++)
            {
                string nameSpace = "A429::Channel" + channel;
                Define(nameSpace, "Active", 1L, "");
                Define(nameSpace, "Tx", 1L, "");
                Define(nameSpace, "Parity", 2L, "");
                Define(nameSpace, "Gap", 4.0, "");
                Define(nameSpace, "Baudrate", 12500L, "");
            }
        }

        public object GetValue(string path)
        {
            ISystemVariable variable = GetSystemVariable(path);
            return variable != null ? variable.Value : null;
        }
    }
}
