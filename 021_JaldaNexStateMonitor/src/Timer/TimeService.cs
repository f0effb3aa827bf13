using System;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex;

namespace JaldaNex.StateMonitor.Timer
{
    /// <summary>
    /// This handler is used to manage timed actions and update intervals.
    /// </summary>
    internal class TimeService: IDisposable 
    {
        internal event EventHandler DataPollingIntervalElapsed;

        /// <summary>
        /// Flag if instance is already disposed.
        /// </summary>
        private bool _disposed = false;
        private long mMeasurementTime;
        private int mDataPollingInterval;
        private bool mRunning;
        private IStateMonitor mSM;
        private ComponentTimer mDataPollingTimer;
        private ComponentTimer mSimTimer;

        #region property definitions
        /// <summary>
        /// Measurement time will be updated with the given interval. This action will be paused if measurement pause is triggered.
        /// </summary>
        public long MeasurementTime
        {
            get { return mMeasurementTime; }
            set { mMeasurementTime = value; }
        }

        /// <summary>
        /// Interval for data polling
        /// </summary>
        public int DataPollingInterval
        {
            get { return mDataPollingInterval; }
            set { mDataPollingInterval = value; }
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
        internal TimeService(IStateMonitor sm)
        {
            mSM = sm;
            mMeasurementTime = 0;
            mRunning = false;
            mDataPollingInterval = 0;
        }
        #endregion


        #region public methods
        /// <summary>
        /// Starts all timers nessesary for updating monitor view.
        /// </summary>
        internal void Start()
        {
            // A second Start while running is ignored, so timers and handlers are never doubled.
            if (mRunning) { return; }
            // Seeds the clock with the current simulation time in nanoseconds, so both modes start
            // from the same point.
            mMeasurementTime = mSM.Hook.Buffer.GetCurrentSimulationTimeNS();
            if (mSM.Application.Options.IsOnline)
            {
                mDataPollingTimer = new ComponentTimer(ComponentTimer.TimerType.WindowsTimer, false);
                // Online the view data is polled every 30 ms.
                mDataPollingTimer.Interval = 30;

                // Online, this timer advances the measurement time itself every 10 ms instead of
                // reading the buffer on each poll.
                mSimTimer = new ComponentTimer(mSM.Application, ComponentTimer.TimerType.CANwinAnlyzTimer, false);
                mSimTimer.Interval = 10;
                mSimTimer.TimerElapsed += mSimTimer_TimerElapsed;
                mSimTimer.Start();
            }
            else
            {
                mDataPollingTimer = new ComponentTimer(mSM.Application, ComponentTimer.TimerType.CANwinGUITimer, false);
                // Offline there is no sim timer; polling runs every 100 ms and takes the time from
                // the buffer.
                mDataPollingTimer.Interval = 100;
            }


            // Attached after either branch, so the handler is wired in both modes.
            mDataPollingTimer.TimerElapsed += mDataPollingTimer_TimerElapsed;
            mDataPollingTimer.Start();
            // Set last, so Stop only runs once both timers exist.
            mRunning = true;
        }

        /// <summary>
        /// increment measurement time
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void mSimTimer_TimerElapsed(object sender, EventArgs e)
        {
            // Adds 10 * 10^6 ns = 10 ms per tick, matching mSimTimer.Interval of 10; changing one
            // requires changing the other.
            mMeasurementTime += 10 * (long)1e6;
        }

        /// <summary>
        /// Stops all timers.
        /// </summary>
        internal void Stop()
        {
            // Stopping when not running is a no-op; when running, mDataPollingTimer is never null.
            if (!mRunning) { return; }

            mDataPollingTimer.Stop();
            mDataPollingTimer.TimerElapsed -= new EventHandler<EventArgs>(mDataPollingTimer_TimerElapsed);
            mDataPollingTimer.Dispose();
            mDataPollingTimer = null;

            // mSimTimer exists only when Start ran online.
            if (mSimTimer != null)
            {
                mSimTimer.Stop();
                mSimTimer.TimerElapsed -= new EventHandler<EventArgs>(mSimTimer_TimerElapsed);
                mSimTimer.Dispose();
                // Must be nulled: the polling handler treats a null mSimTimer as offline and reads
                // the buffer time.
                mSimTimer = null;
            }

            mRunning = false;
        }

        void mDataPollingTimer_TimerElapsed(object sender, EventArgs e)
        {
            // update simulation time if we dont use our own timer
            if (mSimTimer == null)
            {
                // Offline the time jumps to the buffer value every poll, roughly 100 ms steps.
                mMeasurementTime = mSM.Hook.Buffer.GetCurrentSimulationTimeNS();
            }

            // notify view that UI can be updated
            if (DataPollingIntervalElapsed != null)
            { 
                // Raised after the time update, so subscribers see the current MeasurementTime.
                DataPollingIntervalElapsed.Invoke(this, EventArgs.Empty);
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
            // Repeated Dispose calls do nothing.
            if (_disposed)
                return;
        
            // The finalizer passes false, so timers are stopped only on an explicit Dispose.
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
        ~TimeService()
        {
            Dispose(false);
        }

        #endregion
    }
}
