// Host stand-in for part 018: the host's offline targets (two video windows).
using System.Collections.Generic;
using JaldaNex.OfflineMode;

namespace HostStart.Offline018
{
    public class OfflineTargetManager018 : IOfflineTargetManager
    {
        private readonly List<IOfflineTarget> mTargets = new List<IOfflineTarget>
        {
            new OfflineTarget018("Video1", "Video window 1"),
            new OfflineTarget018("Video2", "Video window 2")
        };

        public IEnumerable<IOfflineTarget> AvailableTargets
        {
            get { return mTargets; }
        }
    }
}
