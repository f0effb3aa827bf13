// Stand-in for the host's overlapped region event data (namespace JaldaNex.Wlan).
using System;

namespace JaldaNex.Wlan
{
    /// <summary>
    /// The region of the window that other windows overlap.
    /// </summary>
    public class SetOverlappedRegionEventArgs : EventArgs
    {
        public System.IntPtr Window { get; set; }

        public bool UpdateParent { get; set; }
    }
}
