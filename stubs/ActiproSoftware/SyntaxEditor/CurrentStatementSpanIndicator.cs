// Stand-in for ActiproSoftware.SyntaxEditor.CurrentStatementSpanIndicator (third-party ActiproSoftware SyntaxEditor): the current statement: yellow text background and an arrow in the margin.
using System.Drawing;

namespace ActiproSoftware.SyntaxEditor
{
    public class CurrentStatementSpanIndicator : SpanIndicator
    {
        public CurrentStatementSpanIndicator()
            : base(Color.Yellow)
        {
        }

        protected internal override bool HasMarginGlyph
        {
            get { return true; }
        }
    }
}
