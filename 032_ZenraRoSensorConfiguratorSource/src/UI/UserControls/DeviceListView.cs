namespace ZenraRo.SensorConfigurator.Source.UI.UserControls
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Class for the device ListView.
    /// </summary>
    internal class DeviceListView : ListView
    {
        /// <summary>
        /// Left mouse button down.
        /// </summary>
        private const int WM_LBUTTONDOWN = 0x0201;

        /// <summary>
        /// Left mouse button up.
        /// </summary>
        private const int WM_LBUTTONUP = 0x0202;

        /// <summary>
        /// Left mouse button double click.
        /// </summary>
        private const int WM_LBUTTONDBLCLK = 0x0203;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceListView"/> class.
        /// </summary>
        public DeviceListView()
        {
            this.Resize += this.OnResize;
        }

        /// <summary>
        /// Sets the selected index.
        /// </summary>
        public int SelectedIndex
        {
            set
            {
                this.SelectedIndices.Clear();
                // Clearing first keeps one selected row; an index outside the item range is not
                // checked here.
                this.SelectedIndices.Add(value);
            }
        }

        /// <summary>
        /// Scale columns.
        /// </summary>
        public void ScaleColumns()
        {
            if (this.Columns.Count > 0)
            {
                // The single column spans the client width; the 4 pixels keep a horizontal scroll
                // bar from appearing.
                this.Columns[0].Width = this.ClientRectangle.Width - 4;
            }
        }

        /// <summary>
        /// Re-scale the columns if the size of the Control is changed.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="eventArgs">The event parameters.</param>
        private void OnResize(object sender, EventArgs eventArgs)
        {
            this.ScaleColumns();
        }

        /// <summary>
        /// Overrides the method to implement the focus.
        /// </summary>
        /// <param name="m">The event.</param>
        protected override void WndProc(ref Message m)
        {
            // Left-button clicks outside any item are consumed here so they do not reach the
            // native list view, where they could clear the selection.
            if (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_LBUTTONUP || m.Msg == WM_LBUTTONDBLCLK)
            {
                // LParam packs the client x in the low 16 bits and y in the high bits. Example:
                // 0x00320064 gives x 100 and y 50.
                var pos = new System.Drawing.Point(m.LParam.ToInt32() & 0xFFFF, m.LParam.ToInt32() >> 16);

                var info = this.HitTest(pos);

                switch (info.Location)
                {
                    case ListViewHitTestLocations.AboveClientArea:
                    case ListViewHitTestLocations.BelowClientArea:
                    case ListViewHitTestLocations.LeftOfClientArea:
                    case ListViewHitTestLocations.None:
                    case ListViewHitTestLocations.RightOfClientArea:
                        if (this.SelectedItems.Count > 0)
                        {
                            // Refocusing the selected item keeps the selection and its focus
                            // rectangle after a click on empty space.
                            this.SelectedItems[0].Focused = true;
                        }

                        this.Focus();
                        // Returning skips base.WndProc, so the native control never sees this
                        // click.
                        return;
                }
            }

            base.WndProc(ref m);
        }
    }
}
