/*
 * Passes a batch of changes to event handlers, each pairing an offline source with its change
 * type.
 */
using System;
using System.Collections.Generic;

using JaldaNex.OfflineMode.GUI.Models.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services.Data
{
  internal class WatcherEventArgs : EventArgs
  {
    public WatcherEventArgs(IEnumerable<Tuple<IOfflineSource, ChangeType>> changes)
    {
      Changes = changes;
    }

    public IEnumerable<Tuple<IOfflineSource, ChangeType>> Changes { get; private set; }
  }
}
