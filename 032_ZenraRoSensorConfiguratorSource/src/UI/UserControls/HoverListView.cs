namespace ZenraRo.SensorConfigurator.Source.UI.UserControls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    internal class HoverListView : ListView
    {
        private readonly Font mDefaultFont;
        private readonly Font mHighlightedFont;

        /// <summary>
        /// The last list view item to change because it was hovered.
        /// </summary>
        private ListViewItem mLastChangedItem;

        /// <summary>Intializes a new instance of the <see cref="HoverListView"/> class.</summary>
        public HoverListView()
        {
            // Double buffering, together with the dropped background erase below, reduces flicker
            // when fonts and colours change on every hover.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.EnableNotifyMessage, true);

            this.Activation = ItemActivation.OneClick;
            this.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.HideSelection = false;
            this.MultiSelect = false;
            this.GridLines = true;
            this.FullRowSelect = true;
            this.Cursor = Cursors.Hand;
            this.View = View.Details;

            this.mDefaultFont = this.Font;
            // The underline font is made once from the control's font at construction; a later
            // change to Font does not update either stored font.
            this.mHighlightedFont = new Font(this.mDefaultFont, FontStyle.Underline);

            this.MouseMove += this.OnMouseMove;
            this.MouseClick += this.OnMouseClick;
        }

        public event Action<ListViewItem> OnItemSelected;

        public void AddItem(ListViewItem item)
        {
            this.Items.Add(item);

            // New items start in the non-hovered style so they look the same as after a hover
            // reset.
            item.ForeColor = SystemColors.HotTrack;
            item.Font = this.mDefaultFont;
        }

        private void OnMouseClick(object sender, MouseEventArgs e)
        {
            var item = this.GetItemAt(e.X, e.Y);

            if (item != null && this.OnItemSelected != null)
            {
                this.OnItemSelected(item);
            }
        }

        /// <summary>
        /// Determines whether the item over which the mouse hovers has changed and updates the item's visual style if so.
        /// </summary>
        /// <param name="sender">Source object of the event.</param>
        /// <param name="e">Arguments containing the event.</param>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            var currentHoveredItem = this.GetItemAt(e.X, e.Y);

            // Check if the mouse hovers over an item different from the last.
            if (currentHoveredItem != this.mLastChangedItem)
            {
                // Reset all items to the default style.
                foreach (ListViewItem item in this.Items)
                {
                    item.ForeColor = SystemColors.HotTrack;
                    item.Font = this.mDefaultFont;
                }

                // A null result means the pointer is over empty space; all items then stay in the
                // default style.
                if (currentHoveredItem != null)
                {
                    // Style the item that the mouse is hovering over.
                    currentHoveredItem.ForeColor = SystemColors.Highlight;
                    currentHoveredItem.Font = this.mHighlightedFont;
                }

                // Update the last modified item.
                this.mLastChangedItem = currentHoveredItem;
            }
        }

        protected override void OnNotifyMessage(Message m)
        {
            //Filter out the WM_ERASEBKGND message.
            if (m.Msg != 0x14)
            {
                base.OnNotifyMessage(m);
            }
        }
    }
}
