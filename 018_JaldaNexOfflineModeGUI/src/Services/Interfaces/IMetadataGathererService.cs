/*
 * Collects metadata for items of a reference type. Items are added one at a time and removed in
 * batches or all at once; failures arrive through MetadataGatheringFailed.
 */
using System;
using System.Collections.Generic;
using JaldaNex.OfflineMode.GUI.Services.Data;

namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface IMetadataGathererService<TItem>
        where TItem : class
    {
        event EventHandler<MetadataGatheringFailedEventArgs<TItem>> MetadataGatheringFailed;

        void AddItem(TItem logFile);

        void RemoveItems(IEnumerable<TItem> logFiles);

        void RemoveAllItems();
    }
}
