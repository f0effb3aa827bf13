// Stand-in for DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode
    {
        RowSelect,
        CellSelect,
        CheckBoxRowSelect
    }
}
