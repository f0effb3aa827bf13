using System.Windows.Forms;
using System.ComponentModel;
using JaldaNex.SharedUtilsNET;

namespace JaldaNex.Graphic
{
    /// <summary>
    /// Toolstrip button that can repeat automatically when a mouse button is held down.
    /// </summary>
    public class ToolStripAutoRepeatButton : ToolStripButton
    {
        /// <summary>
        /// One timer serves both the first delay and the later repeat interval; it is null once
        /// disposed, and every handler checks for that.
        /// </summary>
        private Timer mAutoRepeatTimer;

        /// <summary>
        /// Creates and initializes an instance of the ToolStripAutoRepeatButton class.
        /// </summary>
        public ToolStripAutoRepeatButton()
        {
            AutoRepeatEnabled = true;
            AutoRepeatDelay = 300;
            AutoRepeatInterval = 100;

            mAutoRepeatTimer = new Timer();
            mAutoRepeatTimer.Tick += new System.EventHandler(mAutoRepeatTimer_Tick);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Click event is automatically repeated while the mouse button stayed pressed.
        /// </summary>
        [DefaultValue(true)]
        public bool AutoRepeatEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value the represents the delay in milliseconds between the mouse down event and the first automatically repeated Click event.
        /// </summary>
        [DefaultValue(300)]
        public int AutoRepeatDelay { get; set; }

        /// <summary>
        /// Gets or sets the interval in milliseconds between consecutive automatically repeated Click events.
        /// </summary>
        [DefaultValue(100)]
        public int AutoRepeatInterval { get; set; }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise false.</param>
        protected override void Dispose(bool disposing)
        {
            // Stops the timer before disposing it so no queued Tick fires a click on a disposed
            // button.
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

            // The first repeat comes after AutoRepeatDelay, 300 ms by default, so a short press
            // yields only the normal click.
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

            // Leaving the button stops repeating even while the mouse button is still held,
            // because no MouseUp will reach this item.
            StopAutoRepeatTimer();
        }

        /// <summary>
        /// Each tick raises one Click, then restarts at AutoRepeatInterval; with the defaults a
        /// press held for 1 s gives about 8 extra clicks (300 ms, then every 100 ms).
        /// </summary>
        private void mAutoRepeatTimer_Tick(object sender, System.EventArgs e)
        {
            if (mAutoRepeatTimer == null) return;

            // Stopping before OnClick keeps a slow Click handler from letting ticks queue up
            // behind it.
            StopAutoRepeatTimer();
            // A handler may dispose the button, so StartAutoRepeatTimer checks the timer for null
            // again.
            OnClick(System.EventArgs.Empty);
            StartAutoRepeatTimer(AutoRepeatInterval);
        }

        /// <summary>
        /// A zero or negative interval, or AutoRepeatEnabled set to false, leaves the timer
        /// stopped, so repeating is off.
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
