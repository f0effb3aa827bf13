// Stand-in for DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventArgs (third-party DevExpress).
using System;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Events
{
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(BaseRow row, BaseRow oldRow)
        {
            Row = row;
            OldRow = oldRow;
        }

        public BaseRow Row { get; }
        public BaseRow OldRow { get; }
    }
}
