// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit (third-party DevExpress): values picked from
// a data source by ValueMember, shown by DisplayMember (in the list, by the columns' fields); CustomDisplayText may
// replace the text shown for a value.
using System.Collections;
using System.ComponentModel;
using System.Linq;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemLookUpEdit : RepositoryItemPopupBaseAutoSearchEdit
    {
        public override string EditorTypeName => "LookUpEdit";

        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";

        public DevExpress.XtraEditors.Controls.LookUpColumnInfoCollection Columns { get; } = new DevExpress.XtraEditors.Controls.LookUpColumnInfoCollection();
        public bool ThrowExceptionOnInvalidLookUpEditValueType { get; set; }
        public int AutoSearchColumnIndex { get; set; }
        public DevExpress.Utils.DefaultBoolean AllowNullInput { get; set; }
        public DevExpress.XtraEditors.Controls.BestFitMode BestFitMode { get; set; }
        public event DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler CustomDisplayText;

        public bool ShowHeader { get; set; } = true;

        public bool PopupSizeable { get; set; } = true;
        public bool ShowFooter { get; set; } = true;

        /// <summary>The value a row of the data source gives: its ValueMember, or the row itself.</summary>
        public object GetRowValue(object row)
        {
            return GetMember(row, ValueMember);
        }

        /// <summary>The text the list shows for a row: its visible columns' fields, else its DisplayMember.</summary>
        public string GetRowText(object row)
        {
            string[] fields = Columns.Where(column => column.Visible).Select(column => System.Convert.ToString(GetMember(row, column.FieldName))).ToArray();
            return fields.Length > 0 ? string.Join("  ", fields) : System.Convert.ToString(GetMember(row, DisplayMember));
        }

        /// <summary>
        /// The DisplayMember of the row whose value is the given one; handlers of CustomDisplayText may replace it.
        /// </summary>
        public override string GetDisplayText(object editValue)
        {
            object row = (DataSource as IEnumerable)?.Cast<object>().FirstOrDefault(item => Equals(GetRowValue(item), editValue));
            string text = row != null && !string.IsNullOrEmpty(DisplayMember) ? System.Convert.ToString(GetMember(row, DisplayMember)) : base.GetDisplayText(editValue);
            if (CustomDisplayText != null)
            {
                var e = new DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs(editValue, text);
                CustomDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }

        private static object GetMember(object row, string member)
        {
            PropertyDescriptor property = string.IsNullOrEmpty(member) || row == null ? null : TypeDescriptor.GetProperties(row)[member];
            return property != null ? property.GetValue(row) : row;
        }
    }
}
