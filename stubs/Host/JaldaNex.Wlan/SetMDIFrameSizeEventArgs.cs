// Stand-in for the host's MDI frame size event data (namespace JaldaNex.Wlan).
using System;

namespace JaldaNex.Wlan
{
    /// <summary>
    /// The size of the host's MDI frame.
    /// </summary>
    public class SetMDIFrameSizeEventArgs : EventArgs
    {
    }
}
