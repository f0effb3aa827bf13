// Stand-in for DevExpress.XtraGrid.Views.Base.RowEventArgs (third-party DevExpress): an event about a row.
using System;

namespace DevExpress.XtraGrid.Views.Base
{
    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
    }
}
