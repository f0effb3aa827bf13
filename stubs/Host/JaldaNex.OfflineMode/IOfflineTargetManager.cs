// Stand-in for the host's manager of the offline targets that sources can be assigned to.
using System.Collections.Generic;

namespace JaldaNex.OfflineMode
{
    public interface IOfflineTargetManager
    {
        IEnumerable<IOfflineTarget> AvailableTargets { get; }
    }
}
