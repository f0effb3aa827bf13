// Host stand-in: the hook the host creates for a state monitor window (its buffer and the window time sync).
using System;
using JaldaNex;
using JaldaNex.StateMonitorServices;

namespace HostStart.StateMonitor021
{
    /// <summary>
    /// The data path of one state monitor window.
    /// </summary>
    public class HostStateMonitorHook : IStateMonitorHook, ISyncViewHost, IRuntimeHook, IDisposable
    {
        private readonly HostStateMonitorBuffer mBuffer;
        private bool mSyncActive;

        public HostStateMonitorHook(HostStateMonitorBuffer buffer)
        {
            mBuffer = buffer;
        }

        public IStateMonitorBuffer Buffer
        {
            get { return mBuffer; }
        }

        public event EventHandler<ISyncViewHost.SyncViewEventArgs> GlobalSyncTimeChanged;

        public bool GetSyncState()
        {
            return mSyncActive;
        }

        public void ActivateGlobalSync()
        {
            mSyncActive = true;
        }

        public void DeactivateGlobalSync()
        {
            mSyncActive = false;
        }

        /// <summary>
        /// Another window moved the synchronised time.
        /// </summary>
        public void RaiseGlobalSyncTimeChanged(long time)
        {
            if (mSyncActive && GlobalSyncTimeChanged != null)
                GlobalSyncTimeChanged(this, new ISyncViewHost.SyncViewEventArgs(time));
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// The last synchronised time this window set.
        /// </summary>
        public long GlobalSyncTime { get; private set; }

        public void SetGlobalSyncTime(long time)
        {
            GlobalSyncTime = time;
        }

        public bool Activated { get; set; } = true;

        public event EventHandler<IRuntimeHook.FunctionBlockActivatedChangedEventArgs> ActivatedChanged;
    }
}
