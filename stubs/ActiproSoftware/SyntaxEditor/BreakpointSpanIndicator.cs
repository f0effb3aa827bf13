// Stand-in for ActiproSoftware.SyntaxEditor.BreakpointSpanIndicator (third-party ActiproSoftware SyntaxEditor): a breakpoint: red text background and a dot in the margin.
using System.Drawing;

namespace ActiproSoftware.SyntaxEditor
{
    public class BreakpointSpanIndicator : SpanIndicator
    {
        public BreakpointSpanIndicator()
            : base(Color.FromArgb(150, 58, 70))
        {
        }

        protected internal override bool HasMarginGlyph
        {
            get { return true; }
        }
    }
}
