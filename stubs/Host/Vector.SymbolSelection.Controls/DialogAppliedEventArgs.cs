// Stand-in for the apply notification's arguments of the host's symbol selection dialog (namespace Vector.SymbolSelection.Controls).
using System;

namespace Vector.SymbolSelection.Controls
{
    /// <summary>
    /// Arguments of DialogApplied.
    /// </summary>
    public class DialogAppliedEventArgs : EventArgs
    {
    }
}
