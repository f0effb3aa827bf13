// Stand-in for the host's global sync time event data (namespace JaldaNex).
using System;

namespace JaldaNex
{
    /// <summary>
    /// The global time cursor (ns).
    /// </summary>
    public class SyncViewEventArgs : EventArgs
    {
        public SyncViewEventArgs(long syncTime)
        {
            SyncTime = syncTime;
        }

        public long SyncTime { get; private set; }
    }
}
