// Stand-in for ActiproSoftware.SyntaxEditor.EditorViewEventArgs (third-party ActiproSoftware SyntaxEditor).
using System;

namespace ActiproSoftware.SyntaxEditor
{
    public class EditorViewEventArgs : EventArgs
    {
        public EditorViewEventArgs(EditorView view)
        {
            View = view;
        }

        public EditorView View { get; private set; }
    }
}
