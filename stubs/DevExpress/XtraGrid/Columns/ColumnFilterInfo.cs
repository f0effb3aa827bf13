// Stand-in for DevExpress.XtraGrid.Columns.ColumnFilterInfo (third-party DevExpress): a filter condition in criteria text.
namespace DevExpress.XtraGrid.Columns
{
    public class ColumnFilterInfo
    {
        public ColumnFilterInfo()
            : this("")
        {
        }

        public ColumnFilterInfo(string filterString)
        {
            FilterString = filterString ?? "";
        }

        public string FilterString { get; }
    }
}
