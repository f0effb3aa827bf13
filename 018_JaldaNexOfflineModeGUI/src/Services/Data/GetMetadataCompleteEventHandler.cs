/*
 * The handler signature for finished metadata requests, carrying the result as
 * GetMetadataEventArgs of IOfflineSourceMetadata.
 */
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services.Data
{
    internal delegate void GetMetadataCompleteEventHandler(object sender,
                                                           GetMetadataEventArgs<IOfflineSourceMetadata> eventArgs);
}
