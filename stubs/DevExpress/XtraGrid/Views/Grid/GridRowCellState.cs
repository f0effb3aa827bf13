// Stand-in for DevExpress.XtraGrid.Views.Grid.GridRowCellState (third-party DevExpress): the state flags of a drawn cell.
using System;

namespace DevExpress.XtraGrid.Views.Grid
{
    [Flags]
    public enum GridRowCellState
    {
        Default = 0,
        Focused = 1,
        Selected = 2,
        GridFocused = 4,
        FocusedCell = 8,
    }
}
