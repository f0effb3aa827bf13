// Stand-in for DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs (third-party DevExpress): the appearance of one
// cell, which a handler may change before the cell is shown.
using System;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    
        /// <summary>The value of the cell.</summary>
        public object CellValue { get; set; }
    }
}
