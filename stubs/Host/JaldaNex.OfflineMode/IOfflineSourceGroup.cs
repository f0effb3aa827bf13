// Stand-in for the host's offline-mode group of sources.
using System.Collections.Generic;

namespace JaldaNex.OfflineMode
{
    public interface IOfflineSourceGroup : IOfflineSource, IDeepCloneable<IOfflineSourceGroup>
    {
        OfflineSourceMergeMode MergeMode { get; set; }

        IEnumerable<IOfflineSource> OfflineSources { get; }

        void Add(IOfflineSource source);

        bool Remove(IOfflineSource source);
    }
}
