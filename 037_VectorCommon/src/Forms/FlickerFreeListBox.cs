/*
 * Draws a list box entirely in managed code so that painting is double-buffered. OnPaint fills the
 * damaged area with BackColor. It then passes each item that touches that area through
 * OnMeasureItem and OnDrawItem, flagging selected items with DrawItemState.Selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vector.Common.Forms
{
    /// <summary>
    /// FlickerFreeListBox extends the ListBox to reduce flickering on some highly visual
    /// sets of items, i.e. items with 3d, raised borders.
    /// </summary>
    public class FlickerFreeListBox : ListBox
    {
        public FlickerFreeListBox()
        {
            // UserPaint routes all painting through OnPaint instead of native drawing,
            // OptimizedDoubleBuffer renders off-screen first, and ResizeRedraw repaints the whole
            // control after every resize.
            SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            // OwnerDrawVariable makes the framework call OnMeasureItem for each item's height as
            // well as OnDrawItem.
            this.DrawMode = DrawMode.OwnerDrawVariable;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // A negative index arrives when an empty list is drawn, so nothing is painted then.
            if (this.Items.Count > 0 && e.Index >= 0)
            {
                // For a Selected state, DrawItemEventArgs reports the system highlight colours as
                // BackColor and ForeColor, so selected items get a highlighted background and
                // text.
                e.DrawBackground();
                TextRenderer.DrawText(e.Graphics, this.Items[e.Index].ToString(), e.Font, new Point(e.Bounds.X, e.Bounds.Y), e.ForeColor);
            }
            base.OnDrawItem(e);
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            if (this.Items.Count > 0)
            {
                // Assumes e.Index is a valid item index whenever the list is non-empty.
                e.ItemHeight = TextRenderer.MeasureText(this.Items[e.Index].ToString(), this.Font).Height;
            }
            base.OnMeasureItem(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Region itemsRegion = new Region(e.ClipRectangle);
            // Clears the whole clip rectangle first, so space below the last item shows BackColor.
            e.Graphics.FillRegion(new SolidBrush(BackColor), itemsRegion);
            if (this.Items.Count > 0)
            {
                for (int index = 0; index < this.Items.Count; ++index)
                {
                    Rectangle itemRect = this.GetItemRectangle(index);
                    // Items outside the clip rectangle are skipped, so a partial invalidate
                    // redraws only the items it touches.
                    if (e.ClipRectangle.IntersectsWith(itemRect))
                    {
                        // For example, in SelectionMode.One with SelectedIndex 2, only item 2 is
                        // drawn Selected; in SelectionMode.None no item is.
                        if ((this.SelectionMode == SelectionMode.One && this.SelectedIndex == index)
                        || (this.SelectionMode == SelectionMode.MultiSimple && this.SelectedIndices.Contains(index))
                        || (this.SelectionMode == SelectionMode.MultiExtended && this.SelectedIndices.Contains(index)))
                        {
                            OnMeasureItem(new MeasureItemEventArgs(e.Graphics, index));
                            OnDrawItem(new DrawItemEventArgs(e.Graphics, this.Font,
                            itemRect, index, DrawItemState.Selected, this.ForeColor,
                            this.BackColor));
                        }
                        else
                        {
                            OnMeasureItem(new MeasureItemEventArgs(e.Graphics, index));
                            OnDrawItem(new DrawItemEventArgs(e.Graphics, this.Font,
                            itemRect, index, DrawItemState.Default, this.ForeColor,
                            this.BackColor));
                        }
                        itemsRegion.Complement(itemRect);
                    }
                }
            }
            base.OnPaint(e);
        }
    }
}
