// Stand-in for DevExpress.XtraGrid.Menu.GridViewColumnMenu (third-party DevExpress).
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Menu
{
    public class GridViewColumnMenu : GridViewMenu
    {
        public GridViewColumnMenu(GridView view, GridColumn column)
            : base(view, GridMenuType.Column)
        {
            Column = column;
        }

        public GridColumn Column { get; }
    }
}
