// Stand-in for DevExpress.XtraEditors.ComboBoxEdit (third-party DevExpress): a text editor whose items come from
// Properties.Items; the selected item is its EditValue.
using System.ComponentModel;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public class ComboBoxEdit : TextEdit
    {
        static ComboBoxEdit()
        {
            if (EditorRegistrationInfo.Default.Editors["ComboBoxEdit"] == null)
            {
                EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("ComboBoxEdit", typeof(ComboBoxEdit), typeof(RepositoryItemComboBox), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true));
            }
        }

        public override string EditorTypeName => "ComboBoxEdit";

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemComboBox Properties => base.Properties as RepositoryItemComboBox;

        public int SelectedIndex
        {
            get { return Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        public object SelectedItem
        {
            get { return SelectedIndex >= 0 ? EditValue : null; }
            set { EditValue = value; }
        }
    
        /// <summary>Text typed to search the items (the stand-in does not search).</summary>
        public string AutoSearchText => "";

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Properties.RaiseSelectedIndexChanged(this);
        }
    }
}
