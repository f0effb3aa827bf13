/*
 * Owner-drawn combo box whose rows are ComboBoxExItem objects, each painted as an optional icon
 * followed by text. GetMaxItemSize measures every item and keeps the largest width and height.
 * AdjustSizeToItems and OnMeasureItem apply that one size to every row, the drop-down height and
 * the control width. OnDrawItem paints the icon at the row's left edge with the text right after
 * it, and falls back to plain text when the typed drawing throws.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.AFDX.FilterBlock.Controls
{
    public class ComboBoxEx : ComboBox
    {
        public ComboBoxEx()
        {
            // Owner drawing routes all row painting through OnDrawItem below; without it the icons
            // would not appear.
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        internal void AdjustSizeToItems()
        {
            // With no items nothing is resized, so the control keeps its designer size.
            if (Items.Count > 0)
            {
                SizeF maxSize = GetMaxItemSize();
                // Each row gets the tallest item's height plus one pixel, rounded up: a tallest
                // item of 16.2 gives ceil(17.2) = 18, so three items make a drop-down 54 pixels
                // high.
                DropDownHeight = (int)(Math.Ceiling(maxSize.Height + 1)) * Items.Count;
                ItemHeight = (int)Math.Ceiling(maxSize.Height);
                using (Graphics g = CreateGraphics())
                {
                    // Scales the fixed 17-pixel allowance by DPI relative to 96: at 144 DPI the
                    // factor is 1.5, so a widest item of 100.3 gives ceil(100.3 + 25.5) = 126.
                    double factor = g.DpiX / 96f;
                    Width = (int)(Math.Ceiling(maxSize.Width + (17 * factor)));
                }
            }
        }

        internal SizeF GetMaxItemSize(Graphics g)
        {
            // Initialize to a non-zero value to avoid Exception if the combobox is empty.
            SizeF maxSize = new SizeF(1.0f, 1.0f);
            // Every item must be a ComboBoxExItem, because the foreach cast throws
            // InvalidCastException for any other type.
            foreach (ComboBoxExItem item in Items)
            {
                var itemSize = item.MeasureSize(g, Font);
                maxSize.Height = Math.Max(itemSize.Height, maxSize.Height);
                maxSize.Width = Math.Max(itemSize.Width, maxSize.Width);
            }

            return maxSize;
        }

        internal SizeF GetMaxItemSize()
        {
            using (Graphics g = CreateGraphics())
            {
                return GetMaxItemSize(g);
            }
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            // Every row gets the largest item's size, so all rows share one height.
            var maxSize = GetMaxItemSize(e.Graphics);
            e.ItemHeight = (int)Math.Ceiling(maxSize.Height);
            e.ItemWidth = (int)Math.Ceiling(maxSize.Width);
        }

        /// <summary>
        /// Assumes that there is one icon left of the text and it has a width equal to its height.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnDrawItem(DrawItemEventArgs args)
        {
            args.DrawBackground();
            args.DrawFocusRectangle();
            ComboBoxExItem item;
            Rectangle bounds = args.Bounds;
            try
            {
                // An index of -1 or an item that is not a ComboBoxExItem throws here and is
                // handled by the catch below.
                item = (ComboBoxExItem)Items[args.Index];
                Size iconSize = item.Icon.Size;
                if (item.Icon != null)
                {
                    args.Graphics.DrawImage(item.Icon, bounds.Left, bounds.Top);
                    // The icon is drawn at its own size at the row's top-left, and the text starts
                    // at the icon's width so it sits to the right of it.
                    args.Graphics.DrawString(item.Text, args.Font, new SolidBrush(args.ForeColor), bounds.Left + iconSize.Width, bounds.Top);
                }
                else
                {
                    args.Graphics.DrawString(item.Text, args.Font, new SolidBrush(args.ForeColor), bounds.Left, bounds.Top);
                }
            }
            catch
            {
                // For the case the ComboBox is empty
                if (args.Index != -1)
                {
                    // Falls back to the item's ToString for rows that cannot be drawn as a
                    // ComboBoxExItem.
                    args.Graphics.DrawString(Items[args.Index].ToString(), args.Font, new SolidBrush(args.ForeColor), bounds.Left, bounds.Top);
                }
                else
                {
                    // Index -1 draws the control's own Text instead.
                    args.Graphics.DrawString(Text, args.Font, new SolidBrush(args.ForeColor), bounds.Left, bounds.Top);
                }
            }

            base.OnDrawItem(args);
        }
    }
}
