// Stand-in for DevExpress.XtraVerticalGrid.Rows.EditorRow (third-party DevExpress).
namespace DevExpress.XtraVerticalGrid.Rows
{
    public class EditorRow : BaseRow
    {
        public EditorRow()
        {
        }

        public EditorRow(string fieldName)
        {
            Properties.FieldName = fieldName;
        }
    }
}
