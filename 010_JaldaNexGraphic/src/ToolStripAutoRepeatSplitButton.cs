using System.Windows.Forms;
using System.ComponentModel;
using JaldaNex.SharedUtilsNET;

namespace JaldaNex.Graphic
{
    /// <summary>
    /// Toolstrip split button that can repeat automatically when a mouse button is held down.
    /// </summary>
    internal class ToolStripAutoRepeatSplitButton : ToolStripSplitButton
    {
        /// <summary>
        /// One timer for both delay and repeat interval; null after disposal, and every handler
        /// checks for that.
        /// </summary>
        private Timer mAutoRepeatTimer;

        /// <summary>
        /// Creates and initializes an instance of the ToolStripAutoRepeatSplitButton class.
        /// </summary>
        public ToolStripAutoRepeatSplitButton()
        {
            AutoRepeatEnabled = true;
            AutoRepeatDelay = 300;
            AutoRepeatInterval = 100;

            mAutoRepeatTimer = new Timer();
            mAutoRepeatTimer.Tick += new System.EventHandler(mAutoRepeatTimer_Tick);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the ButtonClick event is automatically repeated while the mouse button stayed pressed.
        /// </summary>
        [DefaultValue(true)]
        public bool AutoRepeatEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value the represents the delay in milliseconds between the mouse down event and the first automatically repeated ButtonClick event.
        /// </summary>
        [DefaultValue(300)]
        public int AutoRepeatDelay { get; set; }

        /// <summary>
        /// Gets or sets the interval in milliseconds between consecutive automatically repeated ButtonClick events.
        /// </summary>
        [DefaultValue(100)]
        public int AutoRepeatInterval { get; set; }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise false.</param>
        protected override void Dispose(bool disposing)
        {
            // Stops the timer before disposing it so no pending Tick raises ButtonClick on a
            // disposed item.
            if ((disposing) && (mAutoRepeatTimer != null))
            {
                mAutoRepeatTimer.Enabled = false;
                mAutoRepeatTimer.Dispose();
                mAutoRepeatTimer = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handles mouse button pressed.
        /// </summary>
        /// <param name="e">A MouseEventArgs that contains the event data.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Repeating starts only after AutoRepeatDelay, 300 ms by default, so a short press
            // gives only the normal ButtonClick.
            StartAutoRepeatTimer(AutoRepeatDelay);
        }

        /// <summary>
        /// Handles mouse button released.
        /// </summary>
        /// <param name="e">A MouseEventArgs that contains the event data.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            StopAutoRepeatTimer();
        }

        /// <summary>
        /// Handles mouse leaving control.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);

            // Repeating stops when the pointer leaves, because MouseUp outside the item is not
            // seen here.
            StopAutoRepeatTimer();
        }

        /// <summary>
        /// Raises ButtonClick rather than Click, so only the main button part repeats and the
        /// drop-down is never opened; with the defaults, holding for 1 s gives about 8 repeats.
        /// </summary>
        private void mAutoRepeatTimer_Tick(object sender, System.EventArgs e)
        {
            if (mAutoRepeatTimer == null) return;

            // Stopping before the handler runs keeps a slow handler from letting ticks stack up.
            StopAutoRepeatTimer();
            OnButtonClick(System.EventArgs.Empty);
            StartAutoRepeatTimer(AutoRepeatInterval);
        }

        /// <summary>
        /// An interval of zero or less, or AutoRepeatEnabled set to false, leaves the timer
        /// stopped.
        /// </summary>
        private void StartAutoRepeatTimer(int interval)
        {
            if (mAutoRepeatTimer == null) return;

            StopAutoRepeatTimer();
            if ((AutoRepeatEnabled) && (interval > 0))
            {
                mAutoRepeatTimer.Interval = interval;
                mAutoRepeatTimer.Enabled = true;
            }
        }

        private void StopAutoRepeatTimer()
        {
            if (mAutoRepeatTimer == null) return;

            if (mAutoRepeatTimer.Enabled)
            {
                mAutoRepeatTimer.Enabled = false;
            }
        }

    }
}
