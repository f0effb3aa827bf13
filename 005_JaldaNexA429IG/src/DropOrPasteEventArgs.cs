/*
 * Carries what is needed to drop or paste into a list: a decimal start and end row index given at
 * construction, plus settable insert type, data source hash code, drag arguments and selected
 * frame presenters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JaldaNex.A429.IG.View.Presenters;

/// <summary>
/// Event Arguments for all event handlers registered with the DropOrPaste events.
/// </summary>
public class DropOrPasteEventArgs : EventArgs
{
    internal TypeOfInsert DataType { get; set; }

    internal Int32 DataSourceHashCode { get; set; }
    internal decimal mRowIndexStart { get; set; }
    internal decimal mRowIndexEnd { get; set; }
    internal DragEventArgs DragEventArgs { get; set; }

    internal List<FramePresenter> CurrentSelectedFramePresenter { get; set; }
    internal DropOrPasteEventArgs(decimal rowIndexStart, decimal rowIndexEnd)
    {
        mRowIndexStart = rowIndexStart;
        mRowIndexEnd = rowIndexEnd;
        // The list starts empty rather than null, so handlers can add presenters without a null
        // check.
        CurrentSelectedFramePresenter = new List<FramePresenter>();
    }
}
