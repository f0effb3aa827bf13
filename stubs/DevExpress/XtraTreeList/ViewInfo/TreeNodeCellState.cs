// Stand-in for DevExpress.XtraTreeList.ViewInfo.TreeNodeCellState (third-party DevExpress): the drawing state of a cell.
using System;

namespace DevExpress.XtraTreeList.ViewInfo
{
    [Flags]
    public enum TreeNodeCellState
    {
        Dirty = 0,
        FocusedCell = 1,
    }
}
