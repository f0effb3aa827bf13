// Host stand-in for part 035: the manual GUI's part of the rack configuration, kept with the configuration.
using ZenraRo.VTSystem.Common;

namespace HostStart.VTSystem035
{
    public class VtsManualGUIConfig035 : IManualGUIConfig
    {
        public string SerializedConfig { get; set; }

        public bool FlipRackOrder { get; set; }
    }
}
