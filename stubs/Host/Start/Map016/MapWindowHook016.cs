// Host stand-in for part 016: the host's hook of a map window (its event buffer, the global sync time, activation).
using System;
using JaldaNex;
using JaldaNex.Wlan;

namespace HostStart.Map016
{
    [Serializable]
    public class MapWindowHook016 : IMapWindowHook, ISyncViewHost
    {
        private readonly GeoBuffer016 mBuffer;

        private bool mActivated = true;

        public MapWindowHook016(GeoBuffer016 buffer)
        {
            mBuffer = buffer;
        }

        public IGeoEventBuffer EventBuffer { get { return mBuffer; } }

        public bool Activated
        {
            get { return mActivated; }
            set
            {
                mActivated = value;
                if (ActivatedChanged != null)
                {
                    ActivatedChanged(this, new IRuntimeHook.FunctionBlockActivatedChangedEventArgs(value));
                }
            }
        }

        public event EventHandler<IRuntimeHook.FunctionBlockActivatedChangedEventArgs> ActivatedChanged;

        public event EventHandler<SyncViewEventArgs> GlobalSyncTimeChanged;

        public event EventHandler<EventArgs> GlobalMapControlSettingsChanged;

        public event EventHandler<SetMDIFrameSizeEventArgs> SetMDIFrameSize;

        public event EventHandler<SetOverlappedRegionEventArgs> SetOverlappedRegion;

        /// <summary>The host hands the new global time to every sync view.</summary>
        public void SetGlobalSyncTime(long time)
        {
            if (GlobalSyncTimeChanged != null)
            {
                GlobalSyncTimeChanged(this, new SyncViewEventArgs(time));
            }
        }

        /// <summary>Whether the global time sync is on (a trace switches it on for a while).</summary>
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

        event EventHandler<ISyncViewHost.SyncViewEventArgs> ISyncViewHost.GlobalSyncTimeChanged
        {
            add { }
            remove { }
        }

        private bool mSyncActive;

        public void OnControlCreated()
        {
            Console.WriteLine("Map window control created");
        }

        public void OnControlDestroyed()
        {
        }

        public void Dispose()
        {
        }
    }
}
