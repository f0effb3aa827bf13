/*
 * Passes the item whose metadata gathering failed and the exception that caused it, both fixed at
 * construction.
 */
using System;

namespace JaldaNex.OfflineMode.GUI.Services.Data
{
  internal class MetadataGatheringFailedEventArgs<TItem> : EventArgs where TItem : class
  {
    public MetadataGatheringFailedEventArgs(TItem item, Exception exception)
    {
      Item = item;
      Exception = exception;
    }

    public TItem Item { get; private set; }

    public Exception Exception { get; private set; }
  }
}
