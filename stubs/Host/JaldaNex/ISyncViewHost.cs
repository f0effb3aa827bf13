// Stand-in for the host's global time synchronisation of windows (namespace JaldaNex).
using System;

namespace JaldaNex
{
    /// <summary>
    /// The host's global sync: on/off and the global time cursor.
    /// </summary>
    public interface ISyncViewHost
    {
        bool GetSyncState();

        void ActivateGlobalSync();

        void DeactivateGlobalSync();

        void SetGlobalSyncTime(long time);

        /// <summary>
        /// The time all synchronised windows show (the state monitor's spelling).
        /// </summary>
        public class SyncViewEventArgs : EventArgs
        {
            public long mSyncTime;

            public SyncViewEventArgs(long syncTime)
            {
                mSyncTime = syncTime;
            }
        }

        event EventHandler<SyncViewEventArgs> GlobalSyncTimeChanged;
    }
}
