// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemPopupBase (third-party DevExpress): an editor with a popup.
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupBase()
        {
            Buttons[0].Kind = ButtonPredefines.Combo;
        }

        public override string EditorTypeName => "PopupBaseEdit";

        public KeyShortcut CloseUpKey { get; set; } = new KeyShortcut(Keys.F4);

        /// <summary>Raised when the popup has closed.</summary>
        public event ClosedEventHandler Closed;

        /// <summary>Raised when the popup opens.</summary>
        public event System.EventHandler Popup;

        public bool CloseOnOuterMouseClick { get; set; } = true;

        public PopupBorderStyles PopupBorderStyle { get; set; }
    
        /// <summary>Raised before the drop-down opens; setting Cancel keeps it closed.</summary>
        public event System.ComponentModel.CancelEventHandler QueryPopUp;

        /// <summary>Tells the Closed handlers how the popup of the given editor closed.</summary>
        public void RaiseClosed(object sender, ClosedEventArgs e)
        {
            Closed?.Invoke(sender, e);
        }

        /// <summary>Asks the QueryPopUp handlers; false when one cancelled.</summary>
        public bool RaiseQueryPopUp(object sender)
        {
            var e = new System.ComponentModel.CancelEventArgs();
            QueryPopUp?.Invoke(sender, e);
            return !e.Cancel;
        }
    }
}
