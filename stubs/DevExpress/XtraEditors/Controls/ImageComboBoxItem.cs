// Stand-in for DevExpress.XtraEditors.Controls.ImageComboBoxItem (third-party DevExpress): a value with text and image index.
namespace DevExpress.XtraEditors.Controls
{
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem()
        {
        }

        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;

        public override string ToString()
        {
            return Description ?? "";
        }

        public ImageComboBoxItem(object value)
        {
            Value = value;
        }

        public ImageComboBoxItem(object value, int imageIndex)
            : this(value?.ToString(), value, imageIndex)
        {
        }
    }
}
