using System.Collections.Generic;

namespace ZenraRo.XCPConfigurator.SysVar
{
    /// <summary>
    /// The value table of a system variable: raw value to its text.
    /// </summary>
    internal class VSVValueTable : Dictionary<long, string>
    {
    }
}
