// Stand-in for DevExpress.XtraEditors.PopupContainerEdit (third-party DevExpress): an editor whose popup shows the
// PopupControl of its properties.
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PopupContainerEdit : PopupBaseEdit
    {
        private PopupBaseForm mPopupForm;

        public override string EditorTypeName => "PopupContainerEdit";

        public new RepositoryItemPopupContainerEdit Properties => base.Properties as RepositoryItemPopupContainerEdit;

        public override void ShowPopup()
        {
            PopupBaseForm form = GetPopupForm();
            if (form == null)
            {
                return;
            }
            base.ShowPopup();
            form.Location = PointToScreen(new System.Drawing.Point(0, Height));
            form.Show();
            OnPopupShown();
        }

        public override void ClosePopup()
        {
            DoClosePopup(PopupCloseMode.Normal);
        }

        protected virtual PopupBaseForm CreatePopupForm()
        {
            var form = new PopupBaseForm(this);
            if (Properties?.PopupControl != null)
            {
                Properties.PopupControl.Dock = DockStyle.Fill;
                form.Controls.Add(Properties.PopupControl);
                form.ClientSize = Properties.PopupControl.PreferredSize;
            }
            return form;
        }

        protected virtual PopupBaseForm GetPopupForm()
        {
            if (mPopupForm == null || mPopupForm.IsDisposed)
            {
                mPopupForm = CreatePopupForm();
            }
            return mPopupForm;
        }

        protected virtual void DoClosePopup(PopupCloseMode closeMode)
        {
            OnPopupClosing(new CloseUpEventArgs(EditValue, closeMode != PopupCloseMode.Cancel, closeMode));
            if (mPopupForm != null)
            {
                mPopupForm.Hide();
            }
            base.ClosePopup();
        }

        protected virtual void OnPopupClosing(CloseUpEventArgs e)
        {
        }

        protected virtual void OnPopupShown()
        {
        }
    }
}
