// Host stand-in for part 035: the modules of the rack configuration.
using ZenraRo.VTSystem.Common;

namespace HostStart.VTSystem035
{
    public class VtsModuleConfig035 : IModuleConfig
    {
        public ModuleList ModuleList { get; } = new ModuleList();
    }
}
