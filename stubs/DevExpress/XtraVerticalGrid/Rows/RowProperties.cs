// Stand-in for DevExpress.XtraVerticalGrid.Rows.RowProperties (third-party DevExpress): the field, caption and editor of a row.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        private string mCaption;

        public string FieldName { get; set; } = "";

        public string Caption
        {
            get { return mCaption ?? FieldName; }
            set { mCaption = value; }
        }

        public RepositoryItem RowEdit { get; set; }
        public bool ReadOnly { get; set; }
    
        public string CustomizationCaption { get; set; } = "";
        public int ImageIndex { get; set; } = -1;
        public string ToolTip { get; set; } = "";
        /// <summary>
        /// Value is a plain stored field in this stub that no grid reads or writes, unlike
        /// DevExpress, where it gives the row's value in the focused record.
        /// </summary>
        public object Value { get; set; }

        /// <summary>Copies these properties to another row's.</summary>
        public void AssignTo(RowProperties destination)
        {
            destination.FieldName = FieldName;
            destination.Caption = Caption;
            destination.RowEdit = RowEdit;
            destination.ReadOnly = ReadOnly;
            destination.ToolTip = ToolTip;
            destination.ImageIndex = ImageIndex;
        }

        public DevExpress.Utils.FormatInfo Format { get; } = new DevExpress.Utils.FormatInfo();
    }
}
