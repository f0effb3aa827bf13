using System;
using System.Drawing;
using JaldaNex.StateMonitor.Rendering;

namespace JaldaNex.StateMonitor.Graphics
{
    /// <summary>
    /// Vertical line in the graphics for marking a position.
    /// </summary>
    internal class StateMonitorCursor : ForegroundItem
    {
        /// <summary>
        /// The back ground color.
        /// </summary>
        protected Color mBackgroundColor;

        /// <summary>
        /// The foreground color.
        /// </summary>
        protected Color mForegroundColor;

        private Color mGlowColor;

        /// <summary>
        /// Set only by the four-argument constructor. Without it, the glow uses the background
        /// color.
        /// </summary>
        private bool hasGlowColor;

        /// <summary>
        /// The label displayed in the graphics area if applicable.
        /// </summary>
        protected string mLabel;

        private bool mHighlighted;

        /// <summary>
        /// Gets the back ground color.
        /// </summary>
        /// <value>The back ground color.</value>
        public virtual Color BackGroundColor
        {
            get
            {
                return mBackgroundColor;
            }
        }

        /// <summary>
        /// Gets the foreground color.
        /// </summary>
        /// <value>The foreground color.</value>
        public virtual Color ForeGroundColor
        {
            get
            {
                return mForegroundColor;
            }
        }

        /// <summary>
        /// Gets the label.
        /// </summary>
        /// <value>The label.</value>
        public string Label
        {
            get
            {
                return mLabel;
            }
            protected set
            {
                mLabel = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="StateMonitorCursor"/> is highlighted.
        /// </summary>
        /// <value><c>true</c> if highlighted; otherwise, <c>false</c>.</value>
        public bool Highlighted
        {
            get
            {
                return mHighlighted;
            }
            set
            {
                if (mHighlighted != value)
                {
                    mHighlighted = value;
                    FireHighlightedChanged();
                }
            }
        }

        public event EventHandler HighlightedChanged;

        private void FireHighlightedChanged()
        {
            if (HighlightedChanged != null)
            {
                HighlightedChanged(this,null);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StateMonitorCursor"/> class.
        /// </summary>
        /// <param name="label">The label.</param>
        public StateMonitorCursor(string label)
        {
            mLabel = label;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StateMonitorCursor"/> class.
        /// </summary>
        /// <param name="backColor">Color of the back.</param>
        /// <param name="foreColor">Color of the fore.</param>
        /// <param name="label">The label.</param>
        public StateMonitorCursor(Color backColor, Color foreColor, string label) : this(label)
        {
            mBackgroundColor = backColor;
            mForegroundColor = foreColor;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StateMonitorCursor"/> class.
        /// </summary>
        /// <param name="backColor">Color of the back.</param>
        /// <param name="foreColor">Color of the fore.</param>
        /// <param name="glowColor">Color of the glow.</param>
        /// <param name="label">The label.</param>
        public StateMonitorCursor(Color backColor, Color foreColor, Color glowColor, string label) : this(backColor, foreColor, label)
        {
            mGlowColor = glowColor;
            hasGlowColor = true;
        }

        /// <summary>
        /// Draws this instance.
        /// </summary>
        public override void Draw(IBackgroundCanvas background, IForegroundCanvas foreground)
        {
            IWorldSection vs = foreground.WorldSection;

            DrawMainCursorLine(foreground);

            Color backcol = BackGroundColor;
            Color forecol = ForeGroundColor;
            // The glow appears only on hover of relocatable cursors.
            if (IsRelocatable && mHasMouseOver)
            {
                foreground.SetEffect(this, Effect.Glow, true, hasGlowColor ? mGlowColor : backcol);
            }
            if (!string.IsNullOrEmpty(mLabel) && mHighlighted)
            {
                // The label box is slightly transparent (alpha 180 of 255).
                Color labelBackColor = Color.FromArgb(180, backcol.R, backcol.G, backcol.B);

                int textLen = foreground.MeasureText(mLabel, 11);
                // The label is placed in screen pixels, while the line is drawn at world time
                // mTime.
                int xTextCenter = vs.XCoordToScreenPx(mTime);
                // The text width plus 4 px padding on each side.
                int rectWidth = textLen + 8;


                // make the label's paddings equal on both sides, even if its length is even or odd
                // if it's even, we get the weird desire output if we just increment, so first shift the center by one to have
                // an odd size
                if (rectWidth % 2 == 0)
                {
                    xTextCenter--;
                    rectWidth++;
                }

                // The box covers y 4..19, so a line starting at 18 meets it.
                Rectangle<int> rect = new Rectangle<int>(xTextCenter - (rectWidth >> 1), 4, rectWidth, 15);

                foreground.DrawRectangleWithBorder(this, rect, forecol, backcol);
                foreground.DrawText(this, xTextCenter, 3, mLabel, forecol, 11, TextAlignment.Centered);
            }
        }

        /// <summary>Draws the main itemCursor line.
        /// </summary>
        protected virtual void DrawMainCursorLine(IForegroundCanvas foreground)
        {
            bool drawLineOnly = !string.IsNullOrEmpty(mLabel) && mHighlighted;
            // The line starts below the label box when one is shown, otherwise at 22.
            DrawCursorLine(foreground, mTime, BackGroundColor, drawLineOnly ? 18 : 22);
        }

        /// <summary>
        /// Draw the itemCursor.
        /// </summary>
        protected void DrawCursorLine(IForegroundCanvas foreground, long time, Color c, int yStart)
        {
            Point<long> p1 = new Point<long>(time, yStart);
            // The line runs from yStart down to a fixed y of 2000.
            Point<long> p2 = new Point<long>(time, 2000);
            foreground.DrawLine(this, p1, p2, c);
        }

        public override bool IsVisible(IDrawingCanvas canvas)
        {
            // Visible only when enabled and the time lies inside the world section, bounds
            // included.
            return mEnabled && mTime >= canvas.WorldSection.XMin && mTime <= canvas.WorldSection.XMax;
        }
    }
}
