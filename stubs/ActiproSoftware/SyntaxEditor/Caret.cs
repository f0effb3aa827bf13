// Stand-in for ActiproSoftware.SyntaxEditor.Caret (third-party ActiproSoftware SyntaxEditor): the caret of an editor; it sits at the end of the selection.
namespace ActiproSoftware.SyntaxEditor
{
    public class Caret
    {
        private readonly SyntaxEditor mEditor;

        internal Caret(SyntaxEditor editor)
        {
            mEditor = editor;
        }

        /// <summary>Setting it moves the caret there and clears the selection.</summary>
        public int Offset
        {
            get { return mEditor.SelectedView.Selection.EndOffset; }
            set { mEditor.SelectedView.Selection.TextRange = new TextRange(value, value); }
        }

        public DocumentPosition DocumentPosition
        {
            get { return mEditor.Document.OffsetToPosition(Offset); }
        }
    }
}
