/*
 * Tracks offline sources, added and removed one at a time or in batches. It raises UpdateSuggested
 * with WatcherEventArgs so that listeners can refresh their state.
 */
using System;
using System.Collections.Generic;
using JaldaNex.OfflineMode.GUI.Services.Data;

namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface IOfflineSourceWatcherService
    {
        event EventHandler<WatcherEventArgs> UpdateSuggested;

        void AddOfflineSource(IOfflineSource offlineSource);

        void AddOfflineSources(IEnumerable<IOfflineSource> offlineSources);

        void RemoveOfflineSource(IOfflineSource offlineSource);

        void RemoveOfflineSources(IEnumerable<IOfflineSource> offlineSources);

        /// <summary>
        /// Lets a caller request another access attempt on one source.
        /// </summary>
        void RetryOfflineSourceAccess(IOfflineSource offlineSource);
    }
}
