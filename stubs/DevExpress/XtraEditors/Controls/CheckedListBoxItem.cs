// Stand-in for DevExpress.XtraEditors.Controls.CheckedListBoxItem (third-party DevExpress) (namespace DevExpress.XtraEditors.Controls).
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem(object value, string description, CheckState checkState)
        {
            Value = value;
            Description = description;
            CheckState = checkState;
        }

        public CheckedListBoxItem(object value, bool isChecked)
            : this(value, null, isChecked ? CheckState.Checked : CheckState.Unchecked)
        {
        }

        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }

        public override string ToString()
        {
            return Description ?? (Value == null ? "" : Value.ToString());
        }
    }
}
