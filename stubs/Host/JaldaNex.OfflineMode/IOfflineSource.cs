// Stand-in for the host's offline-mode source contract (a recorded file or group the host replays).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace JaldaNex.OfflineMode
{
    public interface IOfflineSource : IDeepCloneable<IOfflineSource>
    {
        string Id { get; }

        string FullName { get; }

        string DisplayName { get; }

        long? MeasurementStart { get; set; }

        long? LastTimeStamp { get; set; }

        bool IsActive { get; set; }

        IList<string> CurrentTargetIds { get; }

        event NotifyCollectionChangedEventHandler CurrentTargetsChanged;

        event EventHandler IsActiveChanged;
    }
}
