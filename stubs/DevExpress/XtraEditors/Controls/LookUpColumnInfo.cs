// Stand-in for DevExpress.XtraEditors.Controls.LookUpColumnInfo (third-party DevExpress): a column of a look-up list.
namespace DevExpress.XtraEditors.Controls
{
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, int width)
        {
            FieldName = fieldName;
            Width = width;
        }

        public string FieldName { get; set; }
        public int Width { get; set; }
        public string Caption { get; set; } = "";
        public bool Visible { get; set; } = true;

        public LookUpColumnInfo(string fieldName, string caption)
        {
            FieldName = fieldName;
            Caption = caption;
        }
    }
}
