// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo (third-party DevExpress): a shown cell, its editor and
// the editor's view info.
using System.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridCellInfo
    {
        public GridCellInfo(int rowHandle, GridColumn column, Rectangle bounds, RepositoryItem editor, BaseEditViewInfo viewInfo)
        {
            RowHandle = rowHandle;
            Column = column;
            Bounds = bounds;
            Editor = editor;
            ViewInfo = viewInfo;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public Rectangle Bounds { get; }
        public RepositoryItem Editor { get; }
        public BaseEditViewInfo ViewInfo { get; }

        public DevExpress.XtraGrid.Views.Base.GridRowCellState State { get; set; }
    
        /// <summary>The colours the cell is painted with.</summary>
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
    }
}
