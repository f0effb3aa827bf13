using System;
using System.Linq;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex;

namespace JaldaNex.StateMonitor.Timer
{
    /// <summary>
    /// This handler is used to manage timed actions and update intervals.
    /// </summary>
    internal class ViewUpdateTimer : IDisposable
    {
        internal event EventHandler ViewUpdateIntervalElapsed;
        internal event EventHandler LegendUpdateIntervalElapsed;

        /// <summary>
        /// Flag if instance is already disposed.
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// defines multiples of view updates before updating the legend again.
        /// </summary>
        private const int LEGEND_INTERVAL_FACTOR = 10;

        private int mViewUpdateInterval;
        /// <summary>
        /// Always view interval times LEGEND_INTERVAL_FACTOR, e.g. 50 ms gives 500 ms.
        /// </summary>
        private int mLegendUpdateInterval;
        private bool mRunning;
        private IStateMonitor mSM;
        private ComponentTimer mGUIUpdateTimer;
        /// <summary>
        /// Counts view ticks since the last legend event; reset on Start and Stop so the legend
        /// fires on the tenth tick after starting.
        /// </summary>
        private int mGUIInvokeCounter;

        #region property definitions
        /// <summary>
        /// View will update with the given interval.
        /// </summary>
        public int ViewUpdateInterval
        {
            get { return mViewUpdateInterval; }
            set
            {
                // Can be set before Start; online, Start uses this value for the timer interval.
                mViewUpdateInterval = value;

                // calculate the legend update interval
                mLegendUpdateInterval = mViewUpdateInterval * LEGEND_INTERVAL_FACTOR;

                // reconfigure timer if running
                if (mRunning)
                {
                    // Restarts the running timer with the new interval; the tick counter is kept,
                    // so the legend cadence continues.
                    mGUIUpdateTimer.Stop();
                    mGUIUpdateTimer.Interval = mViewUpdateInterval;
                    mGUIUpdateTimer.Start();
                }
            }
        }

        /// <summary>
        /// Flag if timer is running.
        /// </summary>
        public bool Running
        {
            get { return mRunning; }
            private set { mRunning = value; }
        }

        #endregion

        #region constructor/destructor
        /// <summary>
        /// Handler is used to control updates and timed actions of state monitor.
        /// </summary>
        /// <param name="sm">state monitor instance</param>
        internal ViewUpdateTimer(IStateMonitor sm)
        {
            mSM = sm;
            mGUIInvokeCounter = 0;
            mRunning = false;
        }
        #endregion


        #region public methods
        /// <summary>
        /// Starts all timers nessesary for updating monitor view.
        /// </summary>
        internal void Start()
        {
            if (mRunning) { return; }

            // Restart begins a fresh legend cycle.
            mGUIInvokeCounter = 0;

            if (mSM.Application.Options.IsOnline)
            {
                mGUIUpdateTimer = new ComponentTimer(ComponentTimer.TimerType.WindowsTimer, false);
                mGUIUpdateTimer.Interval = mViewUpdateInterval;
            }
            else
            {
                mGUIUpdateTimer = new ComponentTimer(mSM.Application, ComponentTimer.TimerType.CANwinGUITimer, false);
                // Offline the view interval is ignored at start; ticks come every 100 ms, so the
                // legend updates every 1000 ms.
                mGUIUpdateTimer.Interval = 100;
            }


            mGUIUpdateTimer.TimerElapsed += mGUIUpdateTimer_TimerElapsed;
            mGUIUpdateTimer.Start();
            mRunning = true;
        }

        /// <summary>
        /// Stops all timers.
        /// </summary>
        internal void Stop()
        {
            // Stopping when not running is a no-op, so mGUIUpdateTimer is never null past this
            // check.
            if (!mRunning) { return; }

            mGUIUpdateTimer.Stop();
            mGUIUpdateTimer.TimerElapsed -= new EventHandler<EventArgs>(mGUIUpdateTimer_TimerElapsed);
            mGUIUpdateTimer.Dispose();
            mGUIUpdateTimer = null;
            mGUIInvokeCounter = 0;

            mRunning = false;
        }

        #endregion

        #region timer members
        /// <summary>
        /// This timer updates the data in the monitor view.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mGUIUpdateTimer_TimerElapsed(object sender, EventArgs e)
        {
            // notify view that UI can be updated
            if (ViewUpdateIntervalElapsed != null)
            {
                // The view event comes first, so on the tenth tick the view updates before the
                // legend.
                ViewUpdateIntervalElapsed.Invoke(this, EventArgs.Empty);
            }

            // update legend only from time to time
            if (++mGUIInvokeCounter == LEGEND_INTERVAL_FACTOR)
            {
                if (LegendUpdateIntervalElapsed != null)
                {
                    LegendUpdateIntervalElapsed.Invoke(this, EventArgs.Empty);
                }

                // Must be reset here: the check above tests equality, so the counter would
                // otherwise run past the factor and the legend event would not fire again.
                mGUIInvokeCounter = 0;
            }
        }

        #endregion

        #region IDisposable members
        /// <summary>
        /// Public method for disposing.
        /// </summary>
        public void Dispose()
        {
            // Dispose with flag that disposeing was initialized by class/user
            Dispose(true);
            // SuppressFinalize to prevent finalizing twice
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose function with flag support.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            // Only an explicit Dispose stops the timer; the finalizer path skips managed objects.
            if (disposing)
            {
                // free managed resources
                Stop();
            }

            _disposed = true;
        }

        /// <summary>
        /// Destructor for this class.
        /// </summary>
        ~ViewUpdateTimer()
        {
            Dispose(false);
        }

        #endregion

    }
}
