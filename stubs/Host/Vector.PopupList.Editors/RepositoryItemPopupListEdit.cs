// Stand-in for the maker popup list editor's repository item (a text editor whose popup lists symbols) (namespace Vector.PopupList.Editors).
using System.Drawing;
using DevExpress.XtraEditors.Repository;
using Vector.PopupList.Data;

namespace Vector.PopupList.Editors
{
    public class RepositoryItemPopupListEdit : RepositoryItemButtonEdit
    {
        /// <summary>
        /// Handles a copy or paste of the editor's value.
        /// </summary>
        public delegate void ClipboardEventHandler(object sender, PopupListEditClipboardEventArgs args);

        /// <summary>
        /// Raised when the user copies the value.
        /// </summary>
        public event ClipboardEventHandler CopyToClipboard;

        /// <summary>
        /// Raised when the user pastes a value.
        /// </summary>
        public event ClipboardEventHandler PasteFromClipboard;

        /// <summary>
        /// Whether text that names no list entry is taken.
        /// </summary>
        public bool AllowFreeInputText { get; set; }

        public Image CustomButtonImage { get; set; }

        public Image ItemSelectionButtonImage { get; set; }

        public bool ShowCustomButton { get; set; }

        public bool ShowDropDownArrow { get; set; }

        public bool ShowItemSelectionButton { get; set; }

        /// <summary>
        /// The source of the entries of the popup list.
        /// </summary>
        public PopupListDataProvider DataProvider { get; set; }

        /// <summary>
        /// Copies the value the way the user's copy command does; returns the arguments the handlers saw.
        /// </summary>
        public PopupListEditClipboardEventArgs RaiseCopyToClipboard(PopupListEditValue value)
        {
            PopupListEditClipboardEventArgs args = new PopupListEditClipboardEventArgs { Value = value };
            if (CopyToClipboard != null)
            {
                CopyToClipboard(this, args);
            }
            return args;
        }

        /// <summary>
        /// Pastes the way the user's paste command does; the handlers set the value.
        /// </summary>
        public PopupListEditClipboardEventArgs RaisePasteFromClipboard()
        {
            PopupListEditClipboardEventArgs args = new PopupListEditClipboardEventArgs();
            if (PasteFromClipboard != null)
            {
                PasteFromClipboard(this, args);
            }
            return args;
        }
    }
}
