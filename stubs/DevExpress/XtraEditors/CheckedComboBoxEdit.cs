// Stand-in for DevExpress.XtraEditors.CheckedComboBoxEdit (third-party DevExpress): a popup editor over a list of
// check items; changing a check raises EditValueChanged.
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;

namespace DevExpress.XtraEditors
{
    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        static CheckedComboBoxEdit()
        {
            if (EditorRegistrationInfo.Default.Editors["CheckedComboBoxEdit"] == null)
            {
                EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("CheckedComboBoxEdit", typeof(CheckedComboBoxEdit), typeof(RepositoryItemCheckedComboBoxEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true));
            }
        }

        public override string EditorTypeName => "CheckedComboBoxEdit";

        public new RepositoryItemCheckedComboBoxEdit Properties => base.Properties as RepositoryItemCheckedComboBoxEdit;

        /// <summary>
        /// Sets the check state of an item as the popup list does and raises EditValueChanged.
        /// </summary>
        public void SetItemChecked(int index, bool isChecked)
        {
            Properties.Items[index].CheckState = isChecked ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
            OnEditValueChanged();
        }
    }
}
