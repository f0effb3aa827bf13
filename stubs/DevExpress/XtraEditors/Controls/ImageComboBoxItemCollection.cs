// Stand-in for DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection (third-party DevExpress).
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class ImageComboBoxItemCollection : Collection<ImageComboBoxItem>
    {
        public void AddRange(ImageComboBoxItem[] items)
        {
            foreach (ImageComboBoxItem item in items)
            {
                Add(item);
            }
        }

        public ImageComboBoxItem GetItem(object value)
        {
            foreach (ImageComboBoxItem item in this)
            {
                if (Equals(item.Value, value))
                {
                    return item;
                }
            }
            return null;
        }
    }
}
