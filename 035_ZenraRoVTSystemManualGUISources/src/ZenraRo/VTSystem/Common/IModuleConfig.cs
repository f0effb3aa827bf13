using System.Collections.Generic;

namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// The modules of the rack configuration.
    /// </summary>
    public interface IModuleConfig
    {
        List<IModule> ModuleList { get; }
    }
}
