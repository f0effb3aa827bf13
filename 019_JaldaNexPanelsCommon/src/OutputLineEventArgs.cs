using System;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Arguments of the RemoveControl event.
    /// </summary>
    public class OutputLineEventArgs : EventArgs
    {
    }
}
