// Stand-in for the host's map window hook (namespace JaldaNex): the host side of one map window.
using System;
using JaldaNex.Wlan;

namespace JaldaNex
{
    /// <summary>
    /// The host's hook of a map window.
    /// </summary>
    public interface IMapWindowHook : IRuntimeHook, IDisposable
    {
        IGeoEventBuffer EventBuffer { get; }

        event EventHandler<SyncViewEventArgs> GlobalSyncTimeChanged;

        event EventHandler<EventArgs> GlobalMapControlSettingsChanged;

        event EventHandler<SetMDIFrameSizeEventArgs> SetMDIFrameSize;

        event EventHandler<SetOverlappedRegionEventArgs> SetOverlappedRegion;

        void SetGlobalSyncTime(long time);

        void OnControlCreated();

        void OnControlDestroyed();
    }
}
