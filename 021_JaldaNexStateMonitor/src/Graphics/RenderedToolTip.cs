using System.Drawing;
using JaldaNex.StateMonitor.Rendering;

namespace JaldaNex.StateMonitor.Graphics
{
    /// <summary>
    /// A tooltip displayed in the graphics.
    /// </summary>
    internal class RenderedToolTip : ForegroundItem 
    {
        const string csArrowsLeft = "<<   ";
        const string csArrowsRight = "   >>";

        const int cAlphaWhenFocused = 255;
        const int cAlphaWhenUnfocused = 200;
        const int lineHeight = 15;
        const int textOffset = 3;
        const int minTooltipOffset = 10;
        
        private ForegroundItem mOwner;

        private Rectangle<int> mTooltipRect;

        private string[] mLinesToPrint;
        
        /// <summary>
        /// The tooltip's owner.
        /// </summary>
        public ForegroundItem Owner
        {
            get
            {
                return mOwner;
            }
        }

        /// <summary>
        /// The tootip's color.
        /// </summary>
        public Color Color
        {
            get;
            set;
        }

        /// <summary>
        /// The Y position where this tooltip would like to be displayed. This property is used by the layouter
        /// to determine whether the tooltip overlaps with other tooltips and - if yes - in what line to move this
        /// tooltip.
        /// </summary>
        public int DesiredYPos
        {
            get;
            set;
        }

        /// <summary>
        /// The lines printed in the tooltip.
        /// </summary>
        public string[] DisplayedLines
        {
            get;
            set;
        }

        /// <summary>
        /// Creates a rendered tooltip with a given owner.
        /// </summary>
        public RenderedToolTip(ForegroundItem parent) : this()
        {
            mOwner = parent;
        }

        /// <summary>
        /// Creates a rendered tooltip without an owner.
        /// </summary>
        public RenderedToolTip()
        {
            // Not relocatable and not reacting to the mouse, so it never gets mouse-over or
            // capture itself.
            Enabled = true;
            DisplayedLines = new string[0];
            IsRelocatable = false;
            Color = GraphicsLayoutManager.Colors.ToolTipColor;
            mReactOnMouse = false;
        }

        public Rectangle<int> TooltipRect
        {
            get
            {
                return mTooltipRect;
            }
        }

        /// <summary>
        /// Renders the tooltip.
        /// </summary>
        public override void Draw(IBackgroundCanvas background, IForegroundCanvas foreground)
        {
            // Draws nothing while the rectangle or the lines are unset or empty.
            if (mTooltipRect == null || mLinesToPrint == null || mLinesToPrint.Length == 0) 
            {
            	return;
            }

            // Without an owner the tooltip always counts as focused. Focused tooltips are opaque
            // and get a shadow; others use alpha 200.
            bool hasFocus = mOwner == null || mOwner.HasMouseOver;

            Color tooltipcolor = Color.FromArgb(hasFocus ? cAlphaWhenFocused : cAlphaWhenUnfocused, Color.R, Color.G, Color.B);
            foreground.DrawRectangleWithBorder(this, mTooltipRect, Color.Black, tooltipcolor);

            //determine whether to print right or left aligned, just make sure that when the tooltip is truncated at the 
            //left, the text is right aligned, and vice versa
            TextAlignment ta;
            int xStart;
            // At x of 10 px or less the text is anchored 3 px inside the right edge.
            if (mTooltipRect.location.x <= minTooltipOffset)
            {
                ta = TextAlignment.Right;
                xStart = mTooltipRect.location.x + mTooltipRect.width - textOffset;
            }
            else
            {
                ta = TextAlignment.Left;
                xStart = mTooltipRect.location.x + textOffset;
            }

            int yPos = 0;
            foreach (string line in mLinesToPrint)
            {
                // only print if not empty
                if (!string.IsNullOrEmpty(line)) 
                {
                    foreground.DrawText(this, xStart, mTooltipRect.location.y + yPos, line, 11, ta);
                }
                // Empty lines still take up 15 px, so later lines stay on fixed rows.
                yPos += lineHeight;
            }
            if (hasFocus) 
            {
                foreground.SetEffect(this, Effect.Shadow, true, Color.Black);
            }
        }

        /// <summary>
        /// Width of the widest line plus 8 px; ties keep the first line. Example: widths 50 and 70
        /// give 78 with index 1. With no lines, the result is 0 and -1.
        /// </summary>
        private int CalculateRectWidth(IForegroundCanvas foreground, out int indexOfLongestLine)
        {
            int width = 0;
            indexOfLongestLine = -1;
            for (int i = 0; i < mLinesToPrint.Length ; i++) 
            {
            	int widthOfLine = foreground.MeasureText(mLinesToPrint[i], 11) + 8;
				if (widthOfLine > width)
				{
                    width = widthOfLine;
                    indexOfLongestLine = i;
				}
            }
            return width;
        }
            /// <summary>
        /// Lays the tooltip out before drawing: beside the owner's time, at the desired y position,
        /// wide enough for the longest line. An owner left or right of the visible range gets the
        /// tooltip at that edge, marked with arrows.
        /// </summary>
        public void PreDraw(IForegroundCanvas foreground)
        {
            if (DisplayedLines == null || DisplayedLines.Length == 0)
            {
                mLinesToPrint = null;
                return;
            }
            IWorldSection ws = foreground.WorldSection;
            int x = mOwner != null ? ws.XCoordToScreenPx(mOwner.Time) : 0;
            int screenLeft = ws.ScreenOffset.x;
            int screenRight = ws.ScreenOffset.x + ws.ScreenWidth;

            mLinesToPrint = (string[])DisplayedLines.Clone();
            if (x < screenLeft)
            {
                mLinesToPrint[0] = csArrowsLeft + mLinesToPrint[0];
            }
            else if (x > screenRight)
            {
                mLinesToPrint[0] = mLinesToPrint[0] + csArrowsRight;
            }

            int indexOfLongestLine;
            int width = CalculateRectWidth(foreground, out indexOfLongestLine);
            int height = mLinesToPrint.Length * lineHeight + textOffset;

            // Right of the owner when it fits, else left of it; always inside the screen.
            int left = x + textOffset;
            if (left + width > screenRight)
                left = x - textOffset - width;
            if (left + width > screenRight)
                left = screenRight - width;
            if (left < screenLeft)
                left = screenLeft;

            mTooltipRect = new Rectangle<int>(left, DesiredYPos, width, height);
        }
    }
}
