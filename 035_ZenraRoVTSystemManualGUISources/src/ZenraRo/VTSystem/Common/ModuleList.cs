using System.Collections.Generic;

namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// The modules of a rack configuration, in configuration order; callers index it by int or
    /// by uint.
    /// </summary>
    public class ModuleList : List<IModule>
    {
        public IModule this[uint index]
        {
            get { return this[(int)index]; }
        }
    }
}
