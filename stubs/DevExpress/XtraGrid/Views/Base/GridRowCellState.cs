// Stand-in for DevExpress.XtraGrid.Views.Base.GridRowCellState (third-party DevExpress): the state flags of a drawn cell.
using System;

namespace DevExpress.XtraGrid.Views.Base
{
    [Flags]
    public enum GridRowCellState
    {
        Default = 0,
        Focused = 1,
        Selected = 2,
        GridFocused = 4,
        FocusedCell = 8,
        Dirty = 16,
        FocusedAndGridFocused = Focused | GridFocused,
        Hot = 32,
        Even = 64,
        Odd = 128,
    }
}
