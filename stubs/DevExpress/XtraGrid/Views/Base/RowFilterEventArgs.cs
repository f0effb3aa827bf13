// Stand-in for DevExpress.XtraGrid.Views.Base.RowFilterEventArgs (third-party DevExpress): asks whether a row of the
// data source is shown; a handler that decides sets Visible and Handled.
using System;

namespace DevExpress.XtraGrid.Views.Base
{
    public class RowFilterEventArgs : EventArgs
    {
        public RowFilterEventArgs(int listSourceRow, bool visible)
        {
            ListSourceRow = listSourceRow;
            Visible = visible;
        }

        public int ListSourceRow { get; }
        public bool Visible { get; set; }
        public bool Handled { get; set; }
    }
}
