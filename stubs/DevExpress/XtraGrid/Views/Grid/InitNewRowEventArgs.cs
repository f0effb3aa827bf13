// Stand-in for DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs (third-party DevExpress): the handle of a row just added.
using System;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class InitNewRowEventArgs : EventArgs
    {
        public InitNewRowEventArgs(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
    }
}
