// Stand-in for ActiproSoftware.SyntaxEditor.EditorView (third-party ActiproSoftware SyntaxEditor): the view of an editor: its scroll position, selection and find.
using System;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    public class EditorView
    {
        private int mFirstVisibleDisplayLineIndex;

        internal EditorView(SyntaxEditor editor)
        {
            Editor = editor;
            Selection = new Selection(editor);
            FindReplace = new FindReplace(this);
        }

        public SyntaxEditor Editor { get; private set; }

        public Selection Selection { get; private set; }

        public FindReplace FindReplace { get; private set; }

        public DisplayLineCollection DisplayLines
        {
            get { return new DisplayLineCollection(Editor.Document); }
        }

        public int FirstVisibleDisplayLineIndex
        {
            get { return mFirstVisibleDisplayLineIndex; }
            set
            {
                // Display line indices are clamped to the count of document lines, since this stub
                // treats each document line as one display line; in the library, word wrap and
                // collapsed outlining make display lines differ from document lines.
                int index = Math.Max(0, Math.Min(value, Editor.Document.Lines.Count - 1));
                if (index != mFirstVisibleDisplayLineIndex)
                {
                    mFirstVisibleDisplayLineIndex = index;
                    Editor.OnViewScrolled();
                }
            }
        }

        public int PositionToOffset(EditPosition position)
        {
            return Editor.Document.PositionToOffset(new DocumentPosition(position.Line, position.Character));
        }

        public void EnsureVisible(int offset, bool center)
        {
            int line = Editor.Document.OffsetToPosition(offset).Line;
            int visible = Math.Max(1, Editor.VisibleLineCount);
            if (line < FirstVisibleDisplayLineIndex || line >= FirstVisibleDisplayLineIndex + visible)
                FirstVisibleDisplayLineIndex = center ? line - visible / 2 : line;
        }

        public void ScrollToCaret()
        {
            EnsureVisible(Editor.Caret.Offset, false);
        }

        public void GoToLine(int line)
        {
            Editor.Caret.Offset = PositionToOffset(new EditPosition(line, 0));
            ScrollToCaret();
        }

        public bool Focus()
        {
            return Editor.Focus();
        }

        public void CopyToClipboard()
        {
            if (Selection.Length > 0)
                Clipboard.SetText(Editor.Document.GetSubstring(Selection.FirstOffset, Selection.Length));
        }
    }
}
