using System.Collections.Generic;

namespace ZenraRo.XCPConfigurator.Model
{
    /// <summary>
    /// Signals of a measurement group, e.g. the ones that changed.
    /// </summary>
    internal class VSignalInstanceList : List<VSignalInstance>
    {
        public VSignalInstanceList()
        {
        }

        public VSignalInstanceList(IEnumerable<VSignalInstance> signals)
            : base(signals)
        {
        }
    }
}
