// Stand-in for the host's MDI frame size event data (namespace JaldaNex.Wlan).
using System;

namespace JaldaNex.Wlan
{
    /// <summary>
    /// The size of the host's MDI frame.
    /// </summary>
    public class SetMDIFrameSizeEventArgs : EventArgs
    {
        public int X { get; set; }

        public int Y { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }
    }
}
