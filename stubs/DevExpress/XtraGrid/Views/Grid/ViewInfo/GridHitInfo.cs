// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo (third-party DevExpress): what a point in a grid hits.
using System.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public Point HitPoint { get; set; }
        public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; set; }
        public bool InRowCell { get; set; }
        public bool InColumn { get; set; }

        public bool InRow => RowHandle != GridControl.InvalidRowHandle;

        public bool InColumnPanel => InColumn;

        public bool IsValid => InRow || InColumn;
    
        /// <summary>
        /// Derived from the flags here; in DevExpress the In flags derive from HitTest.
        /// </summary>
        public GridHitTest HitTest => InRowCell ? GridHitTest.RowCell : InColumn ? GridHitTest.Column : InRow ? GridHitTest.Row : GridHitTest.None;
    }
}
