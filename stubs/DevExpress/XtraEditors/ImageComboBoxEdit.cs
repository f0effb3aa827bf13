// Stand-in for DevExpress.XtraEditors.ImageComboBoxEdit (third-party DevExpress): a combo box of image items.
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public override string EditorTypeName => "ImageComboBoxEdit";

        public new RepositoryItemImageComboBox Properties => base.Properties as RepositoryItemImageComboBox;

        public event System.EventHandler SelectedValueChanged;

        /// <summary>The popup's entries: the image items (the base list shows the plain items); clicking one takes its value.</summary>
        protected override void AddPopupItems(ToolStripItemCollection popupItems)
        {
            foreach (ImageComboBoxItem item in Properties.Items)
            {
                // Menu entries carry the description but no image, unlike the real list, which
                // shows each item's image.
                popupItems.Add(new ToolStripMenuItem(item.Description, null, (sender, e) => EditValue = item.Value));
            }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            SelectedValueChanged?.Invoke(this, System.EventArgs.Empty);
        }

        static ImageComboBoxEdit()
        {
            if (DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors["ImageComboBoxEdit"] == null)
            {
                DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors.Add(new DevExpress.XtraEditors.Registrator.EditorClassInfo("ImageComboBoxEdit", typeof(ImageComboBoxEdit), typeof(RepositoryItemImageComboBox), typeof(DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo), new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), true));
            }
        }
    }
}
