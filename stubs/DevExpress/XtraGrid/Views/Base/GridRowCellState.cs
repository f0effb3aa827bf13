// Stand-in for DevExpress.XtraGrid.Views.Base.GridRowCellState (third-party DevExpress): the state of a painted cell.
using System;

namespace DevExpress.XtraGrid.Views.Base
{
    [Flags]
    public enum GridRowCellState
    {
        Default = 0,
        Dirty = 1,
        Focused = 2,
        Selected = 4,
        FocusedCell = 8,
        GridFocused = 16,
        FocusedAndGridFocused = Focused | GridFocused,
        Hot = 32,
        Even = 64,
        Odd = 128
    }
}
