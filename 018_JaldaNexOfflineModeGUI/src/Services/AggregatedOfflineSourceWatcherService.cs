/*
 * Spreads offline sources over several watcher services keyed by source type, and merges their
 * update events into one. Each add, remove or retry call picks the first dictionary entry whose
 * type the source is an instance of, then forwards the call to that watcher. Sources that no entry
 * matches, and null sources, are dropped without error. The constructor subscribes to each
 * watcher's UpdateSuggested and Dispose unsubscribes again; the watchers themselves are not
 * disposed here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Services.Data;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    /// <summary>
    /// Watches offline sources of several kinds: each source goes to the watcher registered for
    /// the first source interface it implements, and the updates of all watchers are passed on.
    /// </summary>
    internal class AggregatedOfflineSourceWatcherService : IOfflineSourceWatcherService, IDisposable
    {
        public AggregatedOfflineSourceWatcherService(Dictionary<Type, IOfflineSourceWatcherService> watcherServices)
        {
            if (watcherServices == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => watcherServices));
            }

            // The dictionary is kept by reference, not copied. Watchers added to it later can
            // receive sources, but they were never subscribed, so their updates are not forwarded.
            mWatcherServices = watcherServices;
            foreach (IOfflineSourceWatcherService watcherService in mWatcherServices.Values)
            {
                // A watcher registered under two keys is subscribed twice, and each of its updates
                // is forwarded twice.
                watcherService.UpdateSuggested += WatcherService_UpdateSuggested;
            }
        }

        public event EventHandler<WatcherEventArgs> UpdateSuggested;

        public void AddOfflineSource(IOfflineSource offlineSource)
        {
            IOfflineSourceWatcherService watcherService = GetWatcherService(offlineSource);
            if (watcherService != null)
            {
                watcherService.AddOfflineSource(offlineSource);
            }
        }

        public void AddOfflineSources(IEnumerable<IOfflineSource> offlineSources)
        {
            // A null sequence throws on enumeration; null elements are skipped by
            // GetWatcherService.
            foreach (IOfflineSource offlineSource in offlineSources)
            {
                AddOfflineSource(offlineSource);
            }
        }

        public void RemoveOfflineSource(IOfflineSource offlineSource)
        {
            IOfflineSourceWatcherService watcherService = GetWatcherService(offlineSource);
            if (watcherService != null)
            {
                watcherService.RemoveOfflineSource(offlineSource);
            }
        }

        public void RemoveOfflineSources(IEnumerable<IOfflineSource> offlineSources)
        {
            foreach (IOfflineSource offlineSource in offlineSources)
            {
                RemoveOfflineSource(offlineSource);
            }
        }

        public void RetryOfflineSourceAccess(IOfflineSource offlineSource)
        {
            IOfflineSourceWatcherService watcherService = GetWatcherService(offlineSource);
            if (watcherService != null)
            {
                watcherService.RetryOfflineSourceAccess(offlineSource);
            }
        }

        public void Dispose()
        {
            foreach (IOfflineSourceWatcherService watcherService in mWatcherServices.Values)
            {
                watcherService.UpdateSuggested -= WatcherService_UpdateSuggested;
            }
        }

        private IOfflineSourceWatcherService GetWatcherService(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                return null;
            }

            // IsInstanceOfType lets a key that is an interface or base class match every source
            // deriving from it. When several keys match, only the first in enumeration order gets
            // the source. Remove and retry reach the same watcher as add as long as the dictionary
            // does not change.
            return mWatcherServices.Where(entry => entry.Key.IsInstanceOfType(offlineSource)).Select(entry => entry.Value).FirstOrDefault();
        }

        private void WatcherService_UpdateSuggested(object sender, WatcherEventArgs e)
        {
            EventHandler<WatcherEventArgs> handler = UpdateSuggested;
            if (handler != null)
            {
                // The event is raised again with this service as sender, so subscribers do not see
                // which watcher suggested the update.
                handler(this, e);
            }
        }

        private readonly Dictionary<Type, IOfflineSourceWatcherService> mWatcherServices;
    }
}
