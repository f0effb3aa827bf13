// Stand-in for ActiproSoftware.SyntaxEditor.TextRange (third-party ActiproSoftware SyntaxEditor): a range of character offsets.
using System;

namespace ActiproSoftware.SyntaxEditor
{
    public struct TextRange
    {
        private readonly int mStartOffset;
        private readonly int mEndOffset;

        public TextRange(int startOffset, int endOffset)
        {
            mStartOffset = startOffset;
            mEndOffset = endOffset;
        }

        public int StartOffset
        {
            get { return mStartOffset; }
        }

        public int EndOffset
        {
            get { return mEndOffset; }
        }

        public int FirstOffset
        {
            get { return Math.Min(mStartOffset, mEndOffset); }
        }

        public int LastOffset
        {
            get { return Math.Max(mStartOffset, mEndOffset); }
        }

        public int Length
        {
            get { return LastOffset - FirstOffset; }
        }

        public bool IsZeroLength
        {
            get { return mStartOffset == mEndOffset; }
        }

        /// <summary>True when the two ranges share at least one character.</summary>
        public bool OverlapsWith(TextRange range)
        {
            return FirstOffset < range.LastOffset && range.FirstOffset < LastOffset;
        }
    }
}
