using System.Collections.Generic;

namespace ZenraRo.XCPConfigurator.Model
{
    /// <summary>
    /// The signals of a measurement group by their database id.
    /// </summary>
    internal class VSignalInstanceDictionary : Dictionary<uint, VSignalInstance>
    {
    }
}
