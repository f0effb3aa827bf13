// Stand-in for DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs (third-party DevExpress): the appearance of one row,
// which a handler may change before the row is shown.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Appearance = appearance;
        }

        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
    }
}
