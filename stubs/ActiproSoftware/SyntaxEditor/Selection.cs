// Stand-in for ActiproSoftware.SyntaxEditor.Selection (third-party ActiproSoftware SyntaxEditor): the selected range of a view (start is the anchor, end the caret).
using System;

namespace ActiproSoftware.SyntaxEditor
{
    public class Selection
    {
        private readonly SyntaxEditor mEditor;
        private TextRange mRange;

        internal Selection(SyntaxEditor editor)
        {
            mEditor = editor;
        }

        public TextRange TextRange
        {
            get { return mRange; }
            set
            {
                int length = mEditor.Document.Length;
                mRange = new TextRange(Math.Max(0, Math.Min(value.StartOffset, length)), Math.Max(0, Math.Min(value.EndOffset, length)));
                mEditor.Invalidate();
            }
        }

        public int StartOffset
        {
            get { return mRange.StartOffset; }
        }

        public int EndOffset
        {
            get { return mRange.EndOffset; }
        }

        public int FirstOffset
        {
            get { return mRange.FirstOffset; }
        }

        public int LastOffset
        {
            get { return mRange.LastOffset; }
        }

        public int Length
        {
            get { return mRange.Length; }
        }

        public EditPosition StartEditPosition
        {
            get { return ToEditPosition(mRange.StartOffset); }
            set { TextRange = new TextRange(mEditor.SelectedView.PositionToOffset(value), mRange.EndOffset); }
        }

        public EditPosition EndEditPosition
        {
            get { return ToEditPosition(mRange.EndOffset); }
            set
            {
                TextRange = new TextRange(mRange.StartOffset, mEditor.SelectedView.PositionToOffset(value));
                mEditor.SelectedView.ScrollToCaret();
            }
        }

        public void SelectAll()
        {
            TextRange = new TextRange(0, mEditor.Document.Length);
        }

        private EditPosition ToEditPosition(int offset)
        {
            DocumentPosition position = mEditor.Document.OffsetToPosition(offset);
            return new EditPosition(position.Line, position.Character);
        }
    }
}
