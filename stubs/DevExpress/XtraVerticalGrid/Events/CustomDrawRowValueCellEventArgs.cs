// Stand-in for DevExpress.XtraVerticalGrid.Events.CustomDrawRowValueCellEventArgs (third-party DevExpress).
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Events
{
    public class CustomDrawRowValueCellEventArgs : EventArgs
    {
        public CustomDrawRowValueCellEventArgs(Graphics graphics, Rectangle bounds, AppearanceObject appearance, BaseRow row, int recordIndex, int cellIndex)
        {
            Graphics = graphics;
            Bounds = bounds;
            Appearance = appearance;
            Row = row;
            RecordIndex = recordIndex;
            CellIndex = cellIndex;
        }

        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public BaseRow Row { get; }
        public int RecordIndex { get; }
        public int CellIndex { get; }
        public bool Handled { get; set; }

        public object CellValue { get; set; }
        public string CellText { get; set; }
    }
}
