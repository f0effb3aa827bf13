// Stand-in for DevExpress.XtraTreeList.DragObjectOverEventArgs (third-party DevExpress).
using System;

namespace DevExpress.XtraTreeList
{
    public class DragObjectOverEventArgs : EventArgs
    {
        public DragObjectOverEventArgs(object dragObject, DragObjectDropInfo dropInfo)
        {
            DragObject = dragObject;
            DropInfo = dropInfo;
        }

        public object DragObject { get; private set; }

        public DragObjectDropInfo DropInfo { get; private set; }
    }
}
