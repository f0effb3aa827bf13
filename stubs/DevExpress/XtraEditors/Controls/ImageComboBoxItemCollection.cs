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

        /// <summary>Adds an item per value of the enumeration, described by the converter.</summary>
        public void AddEnum<TEnum>(System.Converter<TEnum, string> displayTextConverter)
        {
            foreach (TEnum value in System.Enum.GetValues(typeof(TEnum)))
                Add(new ImageComboBoxItem(displayTextConverter(value), value, -1));
        }

        /// <summary>Removes the item with the value.</summary>
        public bool Remove(object value)
        {
            ImageComboBoxItem item = GetItem(value);
            return item != null && base.Remove(item);
        }
    }
}
