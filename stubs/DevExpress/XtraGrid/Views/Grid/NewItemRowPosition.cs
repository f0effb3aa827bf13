// Stand-in for DevExpress.XtraGrid.Views.Grid.NewItemRowPosition (third-party DevExpress): where a grid shows its row for new records.
namespace DevExpress.XtraGrid.Views.Grid
{
    public enum NewItemRowPosition
    {
        None,
        Top,
        Bottom
    }
}
