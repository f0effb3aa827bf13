// Stand-in for ActiproSoftware.SyntaxEditor.SpanIndicator (third-party ActiproSoftware SyntaxEditor): a mark drawn over a range of text (and in the indicator margin).
using System.Drawing;

namespace ActiproSoftware.SyntaxEditor
{
    public abstract class SpanIndicator
    {
        protected SpanIndicator(Color backColor)
        {
            BackColor = backColor;
            Enabled = true;
        }

        public Color BackColor { get; set; }

        public bool Enabled { get; set; }

        /// <summary>The range the indicator covers; set when it is added to a layer.</summary>
        public TextRange TextRange { get; internal set; }

        public SpanIndicatorLayer Layer { get; internal set; }

        /// <summary>Whether the indicator may cover no character.</summary>
        protected virtual bool AllowZeroLength
        {
            get { return false; }
        }

        internal bool ZeroLengthAllowed
        {
            get { return AllowZeroLength; }
        }

        /// <summary>Whether a mark is drawn in the indicator margin of its first line.</summary>
        protected internal virtual bool HasMarginGlyph
        {
            get { return false; }
        }
    }
}
