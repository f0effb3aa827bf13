using System;
using System.Windows.Forms;
using System.Drawing;

namespace JaldaNex.CAN.FilterBlock.Controls
{
    /// <summary>
    /// Combo box whose entries are ComboBoxExItem objects; every entry in Items must be one, since
    /// measuring and drawing cast to that type.
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        public ComboBoxEx()
            : base()
        {
            // Owner drawing with variable size makes the control call OnMeasureItem and
            // OnDrawItem, so icons and measured sizes take effect.
            this.DrawMode = DrawMode.OwnerDrawVariable;
        }

        /// <summary>
        /// If the items collection is not empty dropdown height is calculated to display
        /// all items. Also combobox width is adjusted to widest item.
        /// </summary>
        internal void AdjustSizeToItems()
        {
            // With no items the current height and width stay as they are.
            if (this.Items.Count > 0)
            {
                // Each entry's height is rounded up, plus one pixel, then multiplied by the count;
                // 12.4 high with 5 items gives ceil(13.4) * 5 = 70.
                SizeF MaxItemSize = GetMaxItemSize();

                // Adjust Height by amount or consumed by each item, plus seperators.
                this.DropDownHeight = ((int)Math.Ceiling(MaxItemSize.Height + 1f) * this.Items.Count);

                // Increase width to item size | Need some space otherwise drawn strings will be
                // cut of a the rightside because of missing scrollbar.
                using (Graphics g = CreateGraphics())
                {
                    // Scales the 17 pixel allowance with screen DPI; at 144 DPI the factor is 1.5,
                    // so 25.5 pixels are added.
                    double scaling = g.DpiX / (float)96;
                    this.Width = (int)Math.Ceiling(MaxItemSize.Width + (17 * scaling));
                }
            }
        }

        /// <summary>
        /// Gets size of largest item with respect to the combobox font.
        /// </summary>
        /// <param name="g">Graphics on which items are "drawn".</param>
        /// <returns>Size of largest item.</returns>
        internal SizeF GetMaxItemSize(Graphics g)
        {
            // Starting at 1 by 1 keeps the result non-zero when the list is empty.
            SizeF theMaxSize = new SizeF(1, 1);		// Else measure would fail.
            SizeF theCurrItemSize;

            // Iterate all items.
            foreach (ComboBoxExItem item in this.Items)
            {
                // Measure size using graphics and item.MeasureSize.
                theCurrItemSize = item.MeasureSize(g, this.Font);

                // Replace theMaxSize and height|width if item is larger than previous ones.
                theMaxSize.Height = Math.Max(theCurrItemSize.Height, theMaxSize.Height);
                theMaxSize.Width = Math.Max(theCurrItemSize.Width, theMaxSize.Width);
            }

            return theMaxSize;
        }

        /// <summary>
        /// Gets size of largest item.
        /// </summary>
        /// <returns>Size of largest item.</returns>
        internal SizeF GetMaxItemSize()
        {
            using (Graphics g = CreateGraphics())
            {
                return GetMaxItemSize(g);
            }
        }

        /// <summary>
        /// Every entry is given the size of the largest entry, so all rows are the same height and
        /// width.
        /// </summary>
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);

            // Determine maximum item size.
            SizeF theMaxSize = GetMaxItemSize(e.Graphics);

            // Set sizes.
            e.ItemHeight = (int)Math.Ceiling(theMaxSize.Height);
            e.ItemWidth = (int)Math.Ceiling(theMaxSize.Width);
        }

        /// <summary>
        /// Background and focus rectangle come first, so the text and icon are drawn on top of
        /// them.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs ea)
        {
            ea.DrawBackground();
            ea.DrawFocusRectangle();

            // Index is -1 when there is no entry to draw, for instance in the edit part with
            // nothing selected; only the background is drawn then.
            if (ea.Index < 0)
            {
                base.OnDrawItem(ea);
                return;
            }

            ComboBoxExItem theItem;
            Rectangle theRect = ea.Bounds;

            // Brush for drawing
            SolidBrush theBrush = new SolidBrush(ea.ForeColor);
            try
            {
                // Get the item that is supposed to be drawn.
                theItem = (ComboBoxExItem)this.Items[ea.Index];

                if (theItem.Icon != null)
                {	// If an icon is available
                    // The text begins right after the full icon width, padding included, so it
                    // never overlaps the image.
                    SizeF theIconSize = theItem.Icon.Size; // Gets size of icon and possible empty spaces.
                    ea.Graphics.DrawImage(theItem.Icon, theRect.Left,
                        theRect.Top);
                    ea.Graphics.DrawString(theItem.Text, ea.Font, theBrush,
                        theRect.Left + theIconSize.Width,
                        theRect.Top);
                }
                else
                {	// No icon -> string only
                    ea.Graphics.DrawString(theItem.Text, ea.Font, theBrush,
                        theRect.Left,
                        theRect.Top);
                }

            }
            finally
            {
                theBrush.Dispose();
            }

            base.OnDrawItem(ea);
        }
    }
}
