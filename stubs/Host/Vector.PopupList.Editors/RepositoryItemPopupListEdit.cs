// Stand-in for the maker popup list editor's repository item (a text editor whose popup lists symbols) (namespace Vector.PopupList.Editors).
using DevExpress.XtraEditors.Repository;

namespace Vector.PopupList.Editors
{
    public class RepositoryItemPopupListEdit : RepositoryItemButtonEdit
    {

        public delegate void ClipboardEventHandler(object sender, PopupListEditClipboardEventArgs args);

        /// <summary>
        /// Raised when the editor copies its value.
        /// </summary>
        public event ClipboardEventHandler CopyToClipboard;

        /// <summary>
        /// The source of the entries the popup offers.
        /// </summary>
        public Vector.PopupList.Data.PopupListDataProvider DataProvider { get; set; }

        public bool AllowFreeInputText { get; set; }

        public System.Drawing.Image CustomButtonImage { get; set; }

        public System.Drawing.Image ItemSelectionButtonImage { get; set; }

        public bool ShowCustomButton { get; set; }

        public bool ShowDropDownArrow { get; set; }

        public bool ShowItemSelectionButton { get; set; }

        public void RaiseCopyToClipboard(PopupListEditClipboardEventArgs args)
        {
            if (CopyToClipboard != null)
            {
                CopyToClipboard(this, args);
            }
        }
    }
}
