// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit (third-party DevExpress): settings of
// an editor whose drop-down shows PopupControl.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "PopupContainerEdit";

        public PopupContainerControl PopupControl { get; set; }
    
        public System.Drawing.Size PopupFormSize { get; set; }
        public System.Drawing.Size PopupFormMinSize { get; set; }
        public bool ShowPopupCloseButton { get; set; } = true;
        public bool UsePopupControlMinSize { get; set; }
        public bool PopupSizeable { get; set; } = true;
        public bool ShowPopupShadow { get; set; } = true;

        /// <summary>Raised before the popup opens; a handler may cancel it.</summary>
        public event System.ComponentModel.CancelEventHandler QueryPopUp;

        public bool RaiseQueryPopUp(object sender)
        {
            System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
            QueryPopUp?.Invoke(sender, e);
            return !e.Cancel;
        }
    }
}
