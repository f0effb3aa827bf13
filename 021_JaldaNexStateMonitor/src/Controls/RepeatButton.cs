/*
 * Makes a toolbar button fire Click repeatedly while the mouse is held on it. Pressing starts a
 * WinForms timer with the initial delay, and each tick switches the interval to the repeat delay
 * and clicks while the button is still down. Releasing the button or leaving it stops the timer.
 * The mDown and mOnce flags are shared by the handlers and OnClick: they keep the normal click of
 * a short press and drop a trailing click after auto-repeat.
 */
using System;
using System.Windows.Forms;

namespace JaldaNex.StateMonitor.Controls
{
    /// <summary>
    /// An toolstrip button that realy supports auto-repeat like a mouse-hold should do
    /// </summary>
    public class RepeatButton : ToolStripButton
    {
        #region Private Members
        private System.Windows.Forms.Timer mTimer;
        private bool mDown;
        private bool mOnce;
        private int mInitdelay = 500;
        private int mRepdelay = 100;
        #endregion Private Members

        /// <summary>
        /// Delay between button down event and first button click
        /// </summary>
        public int InitialDelay
        {
            get
            {
                return mInitdelay;
            }
            set
            {
                mInitdelay = value;
                // Values below 100 ms are raised to 100, so setting 20 stores 100; RepeatDelay
                // applies the same floor.
                if (mInitdelay < 100)
                {
                    mInitdelay = 100;
                }
            }
        }

        /// <summary>
        /// Delay between repetition clicks
        /// </summary>
        public int RepeatDelay
        {
            get
            {
                return mRepdelay;
            }
            set
            {
                mRepdelay = value;
                if (mRepdelay < 100)
                {
                    mRepdelay = 100;
                }
            }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public RepeatButton()
        {
            this.MouseUp += new MouseEventHandler(RepeatButton_MouseUp);
            this.MouseDown += new MouseEventHandler(RepeatButton_MouseDown);
            this.MouseLeave += new EventHandler(RepeatButton_MouseLeave);
            mTimer = new System.Windows.Forms.Timer();
            mTimer.Tick += new EventHandler(timerproc);
            mTimer.Enabled = false;
        }

        /// <summary>
        /// Releases the event subscriptions and the timer
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // New delegate instances can be removed here because delegates compare equal when
                // their target and method match.
                this.MouseUp -= new MouseEventHandler(RepeatButton_MouseUp);
                this.MouseDown -= new MouseEventHandler(RepeatButton_MouseDown);
                this.MouseLeave -= new EventHandler(RepeatButton_MouseLeave);
                if (mTimer != null)
                {
                    mTimer.Stop();
                    mTimer.Tick -= new EventHandler(timerproc);
                    mTimer.Dispose();
                }   
            }
               

            base.Dispose(disposing);
        }

        private void RepeatButton_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the button counts as a release, so moving off it stops the repeat.
            mTimer.Enabled = false;
            mDown = false;
        }

        private void timerproc(Object o1, EventArgs e1)
        {
            // The first tick comes after InitialDelay and every later one after RepeatDelay. With
            // the defaults, a 750 ms hold clicks at about 500, 600 and 700 ms.
            mTimer.Interval = mRepdelay;
            if (mDown)
            {
                mOnce = true;
                this.PerformClick();
            }
        }

        // Raises the Click event.
        protected override void OnClick(EventArgs e)
        {
            // Once a repeat has fired, a click raised while the button is not held is dropped, so
            // no extra click follows the repeats. A quick press with no tick leaves mOnce false
            // and clicks as usual.
            if (!mOnce || mDown)
            {
                base.OnClick(e);
            }
        }

        private void RepeatButton_MouseDown(object sender, MouseEventArgs e)
        {
            // mOnce is cleared on every press, so releasing before the first tick still gives the
            // ordinary click.
            mOnce = false;
            mTimer.Interval = mInitdelay;
            mTimer.Enabled = true;
            mDown = true;
        }

        private void RepeatButton_MouseUp(object sender, MouseEventArgs e)
        {
            mTimer.Enabled = false;
            mDown = false;
        }
    }
}
