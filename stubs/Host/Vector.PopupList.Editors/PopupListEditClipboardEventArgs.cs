// Stand-in for the maker popup list editor's copy/paste request (namespace Vector.PopupList.Editors).
using System;

namespace Vector.PopupList.Editors
{
    public class PopupListEditClipboardEventArgs : EventArgs
    {
        public PopupListEditValue Value { get; set; }

        public bool Handled { get; set; }
    }
}
