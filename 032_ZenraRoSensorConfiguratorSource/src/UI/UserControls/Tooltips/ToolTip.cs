/*
 * Draws a borderless window with a bold title, an optional image and wrapped text over a vertical
 * gradient with a one-pixel border. SetContents stores the three inputs, resizes the client area
 * through AdjustFormSize and then repaints. OnPaint places the parts with the same margins and in
 * the same order that AdjustFormSize measures them, so a layout change must be made in both
 * methods.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.UserControls.Tooltips
{
    /// <summary>
    /// A borderless tooltip window with a title, a text and an optional image on a gradient.
    /// </summary>
    internal class ToolTip : Form
    {
        /// <summary>
        /// Gap in pixels around the content and between the image and the text; AdjustFormSize adds
        /// it twice to each dimension and once after the image.
        /// </summary>
        private const int Margin = 6;

        /// <summary>
        /// Kept non-null (SetContents turns null into empty) so the Length checks in AdjustFormSize
        /// and OnPaint never dereference null.
        /// </summary>
        private string mText = string.Empty;
        private string mTitle = string.Empty;
        private Image mImage;

        /// <summary>
        /// Creates a hidden tooltip window.
        /// </summary>
        public ToolTip()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            // Manual start position keeps whatever Location the caller sets instead of letting the
            // form place itself.
            StartPosition = FormStartPosition.Manual;
            Theme = new ToolTipTheme();
            // With UserPaint and AllPaintingInWmPaint, OnPaint also paints the background, and
            // double buffering draws the gradient and text off screen before showing them, which
            // avoids flicker.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// The colors of the tooltip.
        /// </summary>
        public ToolTipTheme Theme { get; set; }

        /// <summary>
        /// The control the tooltip belongs to.
        /// </summary>
        public Control AttachedControl { get; set; }

        /// <summary>
        /// Sets the text, title and image shown.
        /// </summary>
        public void SetContents(string text, string title, Image image)
        {
            mText = text ?? string.Empty;
            mTitle = title ?? string.Empty;
            mImage = image;
            // Resizing comes before Invalidate so the repaint lays out the new contents in the new
            // client size.
            AdjustFormSize();
            Invalidate();
        }

        /// <summary>
        /// Sizes the window to its contents.
        /// </summary>
        public void AdjustFormSize()
        {
            using (var g = CreateGraphics())
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                var titleSize = mTitle.Length > 0 ? g.MeasureString(mTitle, bold) : SizeF.Empty;
                // Text wraps at 400 pixels, so long text grows the window in height rather than in
                // width.
                var textSize = g.MeasureString(mText, Font, 400);
                int imageWidth = mImage != null ? mImage.Width + Margin : 0;
                int imageHeight = mImage != null ? mImage.Height : 0;
                // Example: title 120x15, text 200x30, image 32x32 gives imageWidth 38, width = 200
                // + 38 + 12 = 250 and height = ceil(15 + max(30, 32)) + 12 = 59.
                int width = (int)Math.Ceiling(Math.Max(titleSize.Width, textSize.Width)) + imageWidth + 2 * Margin;
                int height = (int)Math.Ceiling(titleSize.Height + Math.Max(textSize.Height, imageHeight)) + 2 * Margin;
                ClientSize = new Size(width, height);
            }
        }

        /// <inheritdoc/>
        protected override void OnPaint(PaintEventArgs e)
        {
            var rect = ClientRectangle;
            using (var brush = new LinearGradientBrush(rect, Theme.GradientTopColor, Theme.GradientBottomColor, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, rect);
            }
            using (var pen = new Pen(Theme.BorderColor))
            {
                // DrawRectangle covers width + 1 pixels, so subtracting one keeps the right and
                // bottom edges inside the client area.
                e.Graphics.DrawRectangle(pen, 0, 0, rect.Width - 1, rect.Height - 1);
            }
            using (var bold = new Font(Font, FontStyle.Bold))
            using (var textBrush = new SolidBrush(Theme.TextColor))
            {
                float y = Margin;
                if (mTitle.Length > 0)
                {
                    e.Graphics.DrawString(mTitle, bold, textBrush, Margin, y);
                    // The image and text start below the title; the title is measured again here
                    // on the paint surface.
                    y += e.Graphics.MeasureString(mTitle, bold).Height;
                }
                float x = Margin;
                if (mImage != null)
                {
                    e.Graphics.DrawImage(mImage, x, y);
                    x += mImage.Width + Margin;
                }
                // The layout rectangle starts right of the image at the same y, so the text wraps
                // within the width AdjustFormSize reserved for it.
                e.Graphics.DrawString(mText, Font, textBrush, new RectangleF(x, y, rect.Width - x - Margin, rect.Height - y));
            }
        }
    }
}
