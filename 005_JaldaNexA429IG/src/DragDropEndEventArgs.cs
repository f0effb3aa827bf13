using System;
using System.Windows.Forms;

/// <summary>
/// Event Arguments for all event handlers registered with the DropRowEnd event.
/// </summary>
public class DragDropEndEventArgs : EventArgs
{
    internal DragDropEffects Result { get; set; }

    public DragDropEndEventArgs(DragDropEffects result)
    {
        this.Result = result;
    }
}
