// Stand-in for DevExpress.XtraEditors.Controls.ComboBoxItemCollection (third-party DevExpress): the items of a combo box.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class ComboBoxItemCollection : Collection<object>
    {
        public void AddRange(object[] items)
        {
            foreach (object item in items)
            {
                Add(item);
            }
        }
    
        public void AddRange(System.Collections.ICollection items)
        {
            foreach (object item in items)
            {
                Add(item);
            }
        }
    }
}
