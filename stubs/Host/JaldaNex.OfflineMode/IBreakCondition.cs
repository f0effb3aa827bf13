// Stand-in for the host's break condition tree of the offline replay (edited in the host's editor).
using System.Collections.Generic;

namespace JaldaNex.OfflineMode
{
    public interface IBreakCondition
    {
        IList<IBreakCondition> Children { get; }

        BreakConditionType Type { get; }

        string Name { get; }

        bool IsEnabled { get; set; }

        IBreakCondition Parent { get; }
    }
}
