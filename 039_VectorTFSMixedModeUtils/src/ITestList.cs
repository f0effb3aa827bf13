using System.Collections.Generic;

namespace Vector.TFS.MixedModeUtils
{
    /// <summary>
    /// The calls made on one test list, in call order.
    /// </summary>
    interface ITestList
    {
        List<IListCallInfo> ListCallInfos { get; }
    }
}
