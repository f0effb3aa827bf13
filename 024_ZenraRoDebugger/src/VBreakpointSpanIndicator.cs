namespace ZenraRo.Debugger
{
    using ActiproSoftware.SyntaxEditor;

    /// <summary>
    /// A <see cref="BreakpointSpanIndicator"/> which allows to have a span with zero length.
    /// </summary>
    internal class VBreakpointSpanIndicator : BreakpointSpanIndicator
    {
        /// <summary>
        /// Gets a value indicating whether this span indicator allows you to insert text inside a span that has zero-length.
        /// </summary>
        /// <value><c>True</c> if text can be inserted inside a zero-length span; otherwise, <c>false</c>.</value>
        protected override bool AllowZeroLength
        {
            // Returning true lets a breakpoint marker sit on a span of zero length, so a line with
            // no statement text can still carry one.
            get
            {
                return true;
            }
        }
    }
 }
