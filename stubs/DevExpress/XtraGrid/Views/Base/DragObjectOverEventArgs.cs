// Stand-in for DevExpress.XtraGrid.Views.Base.DragObjectOverEventArgs (third-party DevExpress): a column header dragged
// over the view; DropInfo tells where it would go and can be cleared to forbid the drop.
using System;

namespace DevExpress.XtraGrid.Views.Base
{
    public class DragObjectOverEventArgs : EventArgs
    {
        public DragObjectOverEventArgs(object dragObject, DevExpress.XtraGrid.Dragging.PositionInfo dropInfo)
        {
            DragObject = dragObject;
            DropInfo = dropInfo;
        }

        public object DragObject { get; }
        public DevExpress.XtraGrid.Dragging.PositionInfo DropInfo { get; set; }
    }
}
