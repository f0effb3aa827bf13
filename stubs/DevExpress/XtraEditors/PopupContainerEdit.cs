// Stand-in for DevExpress.XtraEditors.PopupContainerEdit (third-party DevExpress): an editor whose popup shows the
// PopupControl of its properties. Its button opens the popup unless a QueryPopUp handler cancels it, and closes an open
// one; the popup also closes when it loses the focus. Closing raises the properties' Closed.
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public class PopupContainerEdit : PopupBaseEdit
    {
        private PopupBaseForm mPopupForm;

        public override string EditorTypeName => "PopupContainerEdit";

        public new RepositoryItemPopupContainerEdit Properties => base.Properties as RepositoryItemPopupContainerEdit;

        public override void ShowPopup()
        {
            if (IsPopupOpen || (Properties != null && !Properties.RaiseQueryPopUp(this)))
            {
                return;
            }
            PopupBaseForm form = GetPopupForm();
            if (form == null)
            {
                return;
            }
            if (Properties != null && !Properties.PopupFormSize.IsEmpty)
            {
                form.ClientSize = Properties.PopupFormSize;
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
            form.Deactivate += (sender, e) => ClosePopup();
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
            if (!IsPopupOpen)
            {
                return;
            }
            OnPopupClosing(new CloseUpEventArgs(EditValue, closeMode != PopupCloseMode.Cancel, closeMode));
            if (mPopupForm != null)
            {
                mPopupForm.Hide();
            }
            base.ClosePopup();
            Properties?.RaiseClosed(this, new ClosedEventArgs(closeMode));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && ViewInfo.CalcHitInfo(e.Location).HitTest == EditHitTest.Button)
            {
                if (IsPopupOpen)
                {
                    ClosePopup();
                }
                else
                {
                    ShowPopup();
                }
            }
        }

        protected virtual void OnPopupClosing(CloseUpEventArgs e)
        {
        }

        protected virtual void OnPopupShown()
        {
        }
    }
}
