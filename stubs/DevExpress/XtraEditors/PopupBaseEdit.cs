// Stand-in for DevExpress.XtraEditors.PopupBaseEdit (third-party DevExpress): a button editor that opens a popup.
using System;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PopupBaseEdit : ButtonEdit
    {
        public override string EditorTypeName => "PopupBaseEdit";

        public new RepositoryItemPopupBase Properties => base.Properties as RepositoryItemPopupBase;

        public event EventHandler Popup;
        public event EventHandler Closed;

        public bool IsPopupOpen { get; private set; }

        public virtual void ShowPopup()
        {
            IsPopupOpen = true;
            Popup?.Invoke(this, EventArgs.Empty);
        }

        public virtual void ClosePopup()
        {
            IsPopupOpen = false;
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }
}
