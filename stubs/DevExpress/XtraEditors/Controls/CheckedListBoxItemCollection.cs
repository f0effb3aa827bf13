// Stand-in for DevExpress.XtraEditors.Controls.CheckedListBoxItemCollection (third-party DevExpress) (namespace DevExpress.XtraEditors.Controls).
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class CheckedListBoxItemCollection : Collection<CheckedListBoxItem>
    {

        public void Add(object value, bool isChecked)
        {
            Add(new CheckedListBoxItem(value, isChecked));
        }
    }
}
