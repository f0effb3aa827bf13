/*
 * Adds offline sources to a given group and removes them from it, one at a time or as a sequence.
 */
using System;
using System.Collections.Generic;

namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    interface IOfflineSourceConfigService
    {
        void AddOfflineSources(IOfflineSourceGroup offlineConfigGroup, IEnumerable<IOfflineSource> offlineSources);

        void AddOfflineSource(IOfflineSourceGroup offlineConfigGroup, IOfflineSource offlineSource);

        bool RemoveOfflineSource(IOfflineSourceGroup offlineConfigGroup, IOfflineSource offlineSource);

        void RemoveOfflineSources(IOfflineSourceGroup offlineConfigGroup, IEnumerable<IOfflineSource> offlineSources);

        /// <summary>
        /// Removes sources by predicate, for callers that match sources by a rule instead of
        /// holding references to them.
        /// </summary>
        void RemoveOfflineSources(IOfflineSourceGroup offlineConfigGroup, Func<IOfflineSource, bool> predicate);
    }
}
