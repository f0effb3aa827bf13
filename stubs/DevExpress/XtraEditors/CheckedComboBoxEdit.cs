// Stand-in for DevExpress.XtraEditors.CheckedComboBoxEdit (third-party DevExpress): a popup editor over a list of
// check items; its button shows the items as a checked list, and a click on one turns its check over, shows the
// checked items and raises EditValueChanged.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;

namespace DevExpress.XtraEditors
{
    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        private ContextMenuStrip mPopupList;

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
        /// Shows the items under the editor with their check marks.
        /// </summary>
        public override void ShowPopup()
        {
            mPopupList = new ContextMenuStrip();
            foreach (CheckedListBoxItem item in Properties.Items)
            {
                mPopupList.Items.Add(new ToolStripMenuItem(item.ToString(), null, (sender, e) => ToggleItem(item)) { Checked = item.CheckState == CheckState.Checked });
            }
            mPopupList.Closed += (sender, e) =>
            {
                mPopupList = null;
                base.ClosePopup();
            };
            base.ShowPopup();
            mPopupList.Show(this, new Point(0, Height));
        }

        public override void ClosePopup()
        {
            mPopupList?.Close();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && mPopupList == null && ViewInfo.CalcHitInfo(e.Location).HitTest == EditHitTest.Button)
            {
                ShowPopup();
            }
        }

        private void ToggleItem(CheckedListBoxItem item)
        {
            item.CheckState = item.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            EditValue = string.Join(", ", Properties.Items.Where(i => i.CheckState == CheckState.Checked));
        }
    }
}
