// Stand-in for DevExpress.XtraEditors.ComboBoxEdit (third-party DevExpress): a text editor whose items come from
// Properties.Items; the selected item is its EditValue. Its first button lists the items to pick one; its other buttons
// raise ButtonClick.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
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
                EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("ComboBoxEdit", typeof(ComboBoxEdit), typeof(RepositoryItemComboBox), typeof(ComboBoxViewInfo), new ButtonEditPainter(), true));
            }
        }

        private ContextMenuStrip mPopupList;

        public override string EditorTypeName => "ComboBoxEdit";

        /// <summary>
        /// Lists the items under the editor.
        /// </summary>
        public void ShowPopup()
        {
            mPopupList = new ContextMenuStrip();
            AddPopupItems(mPopupList.Items);
            mPopupList.Closed += (sender, e) => mPopupList = null;
            mPopupList.Show(this, new Point(0, Height));
        }

        /// <summary>
        /// The popup's entries: the items; clicking one selects it.
        /// </summary>
        protected virtual void AddPopupItems(ToolStripItemCollection popupItems)
        {
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int index = i;
                popupItems.Add(new ToolStripMenuItem(System.Convert.ToString(Properties.Items[i]), null, (sender, e) => SelectedIndex = index));
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            EditHitInfo hit = ViewInfo.CalcHitInfo(e.Location);
            // the first button (the list button) lists the items; the other buttons raise ButtonClick, as in ButtonEdit
            if (e.Button == MouseButtons.Left && hit.HitTest == EditHitTest.Button && hit.HitObject is EditorButton button && button.Index > 0)
            {
                if (button.Enabled)
                {
                    Properties.RaiseButtonClick(this, button);
                }
            }
            else if (e.Button == MouseButtons.Left && mPopupList == null && hit.HitTest == EditHitTest.Button)
            {
                ShowPopup();
            }
        }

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

        /// <summary>With the text editor hidden or disabled (TextEditStyles.HideTextEditor, DisableTextEditor) the text is shown only: the user picks.</summary>
        public override void LayoutChanged()
        {
            base.LayoutChanged();
            if (MaskBox != null && (Properties?.TextEditStyle == TextEditStyles.HideTextEditor || Properties?.TextEditStyle == TextEditStyles.DisableTextEditor))
            {
                MaskBox.ReadOnly = true;
            }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Properties.RaiseSelectedIndexChanged(this);
        }
    }
}
