/*
 * Builds an offline source group from a sequence of sources.
 */
using System.Collections.Generic;

namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    public interface IOfflineSourceGroupFactory
    {
        IOfflineSourceGroup CreateOfflineSourceGroup(IEnumerable<IOfflineSource> sources);
    }
}
