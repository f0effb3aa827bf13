// Stand-in for DevExpress.XtraVerticalGrid.Rows.PGridEditorRow (third-party DevExpress): a property grid row.
namespace DevExpress.XtraVerticalGrid.Rows
{
    public class PGridEditorRow : EditorRow
    {
        public PGridEditorRow()
        {
        }

        public PGridEditorRow(string fieldName)
            : base(fieldName)
        {
        }
    }
}
