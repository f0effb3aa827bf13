// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox (third-party DevExpress): values shown as
// text and image.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        /// <summary>An image combo's text is not typed (DisableTextEditor): its value is one of its items.</summary>
        public RepositoryItemImageComboBox()
        {
            TextEditStyle = TextEditStyles.DisableTextEditor;
        }

        public override string EditorTypeName => "ImageComboBoxEdit";

        public new ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();

        public object SmallImages { get; set; }
        public object LargeImages { get; set; }

        public override string GetDisplayText(object editValue)
        {
            ImageComboBoxItem item = Items.GetItem(editValue);
            return item != null ? item.Description : base.GetDisplayText(editValue);
        }
    

        public DevExpress.XtraEditors.Controls.BorderStyles ButtonsStyle { get; set; }

        public DevExpress.Utils.HorzAlignment GlyphAlignment { get; set; }

        public event System.EventHandler SelectedValueChanged;

        public override void RaiseEditValueChanged(object sender)
        {
            base.RaiseEditValueChanged(sender);
            SelectedValueChanged?.Invoke(sender, System.EventArgs.Empty);
        }

        public DevExpress.Utils.DefaultBoolean ShowToolTipForTrimmedText { get; set; }
        /// <summary>When the drop-down opens (the stand-in's combo keeps its own).</summary>
        public DevExpress.XtraEditors.Controls.ShowDropDown ShowDropDown { get; set; }
    }
}
