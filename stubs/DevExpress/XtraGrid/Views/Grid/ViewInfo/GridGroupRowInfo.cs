// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridGroupRowInfo
    {
        public object RowKey { get; set; }
        public int RowHandle { get; set; }
        public string GroupText { get; set; }
        public object EditValue { get; set; }

        public bool IsGroupRow { get; set; } = true;
    }
}
