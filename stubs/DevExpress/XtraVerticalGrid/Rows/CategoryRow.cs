// Stand-in for DevExpress.XtraVerticalGrid.Rows.CategoryRow (third-party DevExpress): a caption row over its child rows.
namespace DevExpress.XtraVerticalGrid.Rows
{
    public class CategoryRow : BaseRow
    {
        public CategoryRow()
        {
        }

        public CategoryRow(string caption)
        {
            Properties.Caption = caption;
        }
    }
}
