// Stand-in for DevExpress.XtraVerticalGrid.Events.RowChangedEventArgs (third-party DevExpress): a row changed.
using System;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Events
{
    public class RowChangedEventArgs : EventArgs
    {
        public RowChangedEventArgs(BaseRow row, RowChangeTypeEnum changeType)
        {
            Row = row;
            ChangeType = changeType;
        }

        public BaseRow Row { get; }
        public RowChangeTypeEnum ChangeType { get; }
    }
}
