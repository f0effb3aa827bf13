// Stand-in for DevExpress.XtraEditors.LookUpEdit (third-party DevExpress): an editor that picks a value from a list.
// Its button lists the rows of Properties.DataSource; picking one sets the EditValue to the row's ValueMember.
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public class LookUpEdit : PopupBaseEdit
    {
        private ContextMenuStrip mPopupList;

        public override string EditorTypeName => "LookUpEdit";

        public new RepositoryItemLookUpEdit Properties => base.Properties as RepositoryItemLookUpEdit;

        /// <summary>
        /// Lists the rows of the data source under the editor; clicking one takes its value.
        /// </summary>
        public override void ShowPopup()
        {
            mPopupList = new ContextMenuStrip();
            foreach (object row in Properties.DataSource as IEnumerable ?? new object[0])
            {
                object value = Properties.GetRowValue(row);
                mPopupList.Items.Add(new ToolStripMenuItem(Properties.GetRowText(row), null, (sender, e) => EditValue = value));
            }
            mPopupList.Closed += (sender, e) => mPopupList = null;
            mPopupList.Show(this, new Point(0, Height));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && mPopupList == null && ViewInfo.CalcHitInfo(e.Location).HitTest == EditHitTest.Button)
            {
                ShowPopup();
            }
        }

        /// <summary>The text is shown only: the user picks a row.</summary>
        public override void LayoutChanged()
        {
            base.LayoutChanged();
            if (MaskBox != null)
            {
                MaskBox.ReadOnly = true;
            }
        }
    }
}
