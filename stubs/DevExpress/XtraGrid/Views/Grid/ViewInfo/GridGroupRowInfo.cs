// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo (third-party DevExpress): a shown group row with
// its text.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridGroupRowInfo : GridRowInfo
    {
        public GridGroupRowInfo(int rowHandle, System.Drawing.Rectangle bounds, string groupText)
            : base(rowHandle, bounds)
        {
            GroupText = groupText;
        }

        public string GroupText { get; set; }

        public override bool IsGroupRow => true;

        public object RowKey { get; set; }

        /// <summary>
        /// This stub redeclares RowHandle, hiding the base one: it starts at 0 and ignores the
        /// constructor's value, which only the base property holds.
        /// </summary>
        public int RowHandle { get; set; }

        public object EditValue { get; set; }
    }
}
