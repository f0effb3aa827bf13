/*
 * Lets a dropdown button in a horizontal overflow tool strip stretch into the width left after the
 * visible items before it. It paints its image, text and arrow itself, so text that no longer fits
 * ends with an ellipsis. The sizing needs MainToolStrip to be set. Without it, with AutoSize off
 * or with another layout style, the base preferred size is used.
 */
using System.Windows.Forms;
using System.Drawing;

namespace JaldaNex.Trace
{
    /// <summary>
    /// A dropdown button that widens itself to the space left over by the
    /// preceding items of its tool strip.
    /// </summary>
    internal class SmartSizeToolStripDropDownButton : ToolStripDropDownButton
    {
        public ToolStrip MainToolStrip { get; set; }

        /// <summary>
        /// Sums the preferred widths of the visible items that come before this button; hidden
        /// items and later items are skipped. If the button itself is hidden, every visible item is
        /// counted.
        /// </summary>
        int GetPredecessorWidth(Size constrainingSize)
        {
            int preWidth = 0;
            foreach (ToolStripItem item in MainToolStrip.Items)
            {
                if (item.Visible)
                {
                    if (item == this)
                        break;
                    preWidth += item.GetPreferredSize(constrainingSize).Width;
                }
            }
            return preWidth;
        }

        public override Size GetPreferredSize(System.Drawing.Size constrainingSize)
        {
            Size preferredSize =  base.GetPreferredSize(constrainingSize);

            if (MainToolStrip == null || !AutoSize || MainToolStrip.LayoutStyle != ToolStripLayoutStyle.HorizontalStackWithOverflow)
                return preferredSize;

            // Ten pixels stay free after the predecessors. Example: a strip 400 wide with
            // predecessors of 250 leaves 140. A button whose preferred width is 100 grows to 140,
            // and one at 200 shrinks to 140. Space under 50 keeps the preferred size.
            int preWidth = this.MainToolStrip.Width - GetPredecessorWidth(MainToolStrip.Size) - 10;
            if (preWidth >= preferredSize.Width)
                return new Size(preWidth, preferredSize.Height);
            if (preWidth < 50)
                return preferredSize;
            else
                return new Size(preWidth, preferredSize.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Parent == null)
            {
                base.OnPaint(e);
                return;
            }
            // With no Owner nothing is painted at all.
            if (Owner != null)
            {
                ToolStripRenderer renderer = Parent.Renderer;
                Graphics g = e.Graphics;
                
                // Background
                renderer.DrawDropDownButtonBackground(new ToolStripItemRenderEventArgs(e.Graphics, this));

                Rectangle content = ContentRectangle;
                int occupied = 0;
                // Image
                if ((DisplayStyle & ToolStripItemDisplayStyle.Image) == ToolStripItemDisplayStyle.Image && Image != null)
                {
                    // Centres the image vertically: a content height of 22 and an image of 16
                    // place it 3 pixels below the top.
                    int imageY = content.Top + (content.Height - Image.Height) / 2;
                    Rectangle imageRect = new Rectangle(content.Left, imageY, Image.Width, Image.Height);
                    renderer.DrawItemImage(new ToolStripItemImageRenderEventArgs(g, this, imageRect));
                    occupied = Image.Width;
                }
                // Text
                if ((DisplayStyle & ToolStripItemDisplayStyle.Text) == ToolStripItemDisplayStyle.Text)
                {
                    // Text starts right of the image and is cut with an ellipsis at the content's
                    // right edge.
                    Rectangle textRect = new Rectangle(content.Left + occupied, content.Top, content.Width - occupied, content.Height);
                    renderer.DrawItemText(new ToolStripItemTextRenderEventArgs(g, this, this.Text, textRect, ForeColor, Font, TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter));
                }
                // Dropdown Arrow.
                if (ShowDropDownArrow)
                {
                    // The arrow is drawn in a 5-pixel strip 2 pixels right of the content
                    // rectangle.
                    Rectangle arrowRect = new Rectangle(content.Right + 2, content.Top, 5, content.Height);
                    Color arrowColor = Enabled ? SystemColors.ControlText : SystemColors.ControlDark;
                    renderer.DrawArrow(new ToolStripArrowRenderEventArgs(g, this, arrowRect, arrowColor, ArrowDirection.Down));
                }
            }
        }
    }
}
