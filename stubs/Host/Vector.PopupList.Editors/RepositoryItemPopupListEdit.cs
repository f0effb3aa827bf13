// Stand-in for the maker popup list editor's repository item (a text editor whose popup lists symbols) (namespace Vector.PopupList.Editors).
// Its button lists the provider's entries holding the typed text to pick one; typed text becomes a value naming the entry of that text.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Vector.PopupList.Data;

namespace Vector.PopupList.Editors
{
    public class RepositoryItemPopupListEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupListEdit()
        {
            ButtonClick += (sender, e) => ShowPopupList((TextEdit)sender);
        }

        /// <summary>
        /// Lists the entries holding the editor's text under the editor; clicking one makes it the editor's value.
        /// </summary>
        private void ShowPopupList(TextEdit editor)
        {
            if (DataProvider == null)
            {
                return;
            }
            ContextMenuStrip list = new ContextMenuStrip();
            foreach (PopupListItem item in DataProvider.GetItems(editor.Text))
            {
                PopupListItem picked = item;
                list.Items.Add(new ToolStripMenuItem(item.Text, null, (sender, e) => editor.EditValue = new PopupListEditValue(picked)));
            }
            list.Show(editor, new Point(0, editor.Height));
        }

        /// <summary>
        /// The typed text as a value with the entry of that text (none where no entry has it).
        /// </summary>
        public override object RaiseParseEditValue(object value)
        {
            object parsed = base.RaiseParseEditValue(value);
            string text = parsed as string;
            if (text == null)
            {
                return parsed;
            }
            PopupListItem item = DataProvider == null ? null : DataProvider.GetItems(text).FirstOrDefault(entry => string.Equals(entry.Text, text, StringComparison.OrdinalIgnoreCase));
            return new PopupListEditValue(text, item);
        }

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
