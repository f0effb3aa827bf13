/*
 * Measures tooltip text for the DevExpress tooltip view so that both plain and HTML text wrap at a
 * fixed pixel width given at construction. Both overrides borrow the shared default graphics
 * through GraphicsInfo.Default and release it in a finally block, so each AddGraphics call is
 * matched by ReleaseGraphics even when measuring throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.ToolTip.ViewInfo;

namespace Vector.Common.DevExpress
{

    public class XtraToolTipViewInfo : ToolTipViewInfo
    {
        /// <summary>
        /// Wrap width in pixels. CalcTextSize passes it as the maximum width, and CalcHtmlText uses
        /// it as the width bound of its TextRenderer pass.
        /// </summary>
        private readonly int mMaxWidth;
        /// <summary>
        /// Read only by the TextRenderer pass in CalcHtmlText. CalcTextSize uses the appearance's
        /// multiline string format instead.
        /// </summary>
        private readonly TextFormatFlags mFormatFlags;

        public XtraToolTipViewInfo(int maxWidth, TextFormatFlags formatFlags)
        {
            mMaxWidth = maxWidth;
            mFormatFlags = formatFlags;

            // Both sizes start empty, and no code in this class reads or changes them afterwards.
            SizeTitle = Size.Empty;
            SizeTooltip = Size.Empty;
        }

        public Size SizeTitle { get; set; }

        public Size SizeTooltip { get; set; }

        /// <summary>
        /// Exposes the protected CursorBounds to code in the same assembly.
        /// </summary>
        internal Rectangle InternalCursorBounds => CursorBounds;

        protected override Size CalcTextSize(string text, AppearanceObject appearance)
        {
            if (string.IsNullOrEmpty(text))
            {
                return Size.Empty;
            }

            // The finally block below releases this registration, so the default graphics is freed
            // on every exit.
            GraphicsInfo.Default.AddGraphics(null);
            try
            {
                return appearance.CalcTextSize(
                    GraphicsInfo.Default.Cache,
                    appearance.GetStringFormat(TextOptions.DefaultOptionsMultiLine), text, mMaxWidth).ToSize();
            }
            finally
            {
                GraphicsInfo.Default.ReleaseGraphics();
            }
        }

        protected override global::DevExpress.Utils.Text.StringInfo CalcHtmlText(string text, AppearanceObject appearance)
        {
            if (string.IsNullOrEmpty(text))
            {
                return new global::DevExpress.Utils.Text.StringInfo();
            }

            GraphicsInfo.Default.AddGraphics(null, null);

            try
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    // The first pass wraps at mMaxWidth with unbounded height. Its width plus two
                    // pixels becomes the layout width of the HTML calculation.
                    Size s = TextRenderer.MeasureText(g, text, appearance.Font, new Size(mMaxWidth, 0), mFormatFlags);

                    var stringInfo = global::DevExpress.Utils.Text.StringPainter.Default.Calculate(GraphicsInfo.Default.Graphics,
                        appearance, TextOptions.DefaultOptionsMultiLine,
                        text, new Rectangle(0, 0, s.Width + 2, 0));

                    // These four values collect the union of all block rectangles. Example: blocks
                    // (3,0,50,14) and (3,14,80,14) give minX 3, maxRight 83, minY 0 and maxBottom
                    // 28, so the second calculation gets a size of 81 by 29.
                    int minX = int.MaxValue;
                    int maxRight = 0;
                    int minY = int.MaxValue;
                    int maxBottom = 0;
                    List<Rectangle> blocksBounds = stringInfo.BlocksBounds;
                    if (blocksBounds != null)
                    {
                        foreach (Rectangle bounds in blocksBounds)
                        {
                            minY = Math.Min(minY, bounds.Y);
                            maxBottom = Math.Max(maxBottom, bounds.Bottom);
                            maxRight = Math.Max(bounds.Right, maxRight);
                            minX = Math.Min(bounds.X, minX);
                                // We use minX to compensate for indentation at start of lines. 
                                // If all lines start with spaces the contents will be centered instead of left aligned.
                        }

                        // Recalculate using the bounds of all blocks.
                        return global::DevExpress.Utils.Text.StringPainter.Default.Calculate(GraphicsInfo.Default.Graphics,
                            appearance, TextOptions.DefaultOptionsMultiLine,
                            text, new Rectangle(Point.Empty, new Size(maxRight - minX + 1, maxBottom - minY + 1)));
                    }

                    // We get here only if there are no blocks.
                    return stringInfo;
                }
            }
            finally
            {
                GraphicsInfo.Default.ReleaseGraphics();
            }
        }

    }

}
