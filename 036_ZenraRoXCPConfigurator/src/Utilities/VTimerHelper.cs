/*
 * Puts two timers with the same interval behind one TimerElapsed event. One is a one-shot
 * System.Timers.Timer raised through the shared synchronizing object, and the other is a GUI timer
 * made by the application. Start and Stop choose between them by
 * VXcpConfigurator.IsMeasurementStarting at the time of each call, and Dispose unhooks and
 * releases both.
 */
namespace ZenraRo.XCPConfigurator.Utilities
{
    using System;
    using System.Timers;
    using ZenraRo.XCPConfigurator.Application;

    internal class VTimerHelper
    {
        private Timer mSystemTimer;
        private JaldaNex.ITimer mAnlyzTimer;

        public event VTimerHelper.TimerElapsedHandler TimerElapsed;

        internal VTimerHelper(JaldaNex.IApplication application, uint intervall)
        {
            this.mSystemTimer = new Timer(intervall);
            // One-shot: the system timer fires once per Start and must be started again for
            // another elapse.
            this.mSystemTimer.AutoReset = false;
            this.mSystemTimer.Enabled = false;
            this.mSystemTimer.SynchronizingObject = VSyncObjectHolder.Instance.SynchronizingObject;
            this.mSystemTimer.Elapsed += new ElapsedEventHandler(this.mSystemTimer_Elapsed);
            this.mAnlyzTimer = ((JaldaNex.IApplication) application).CreateGUITimer();
            this.mAnlyzTimer.Intervall = intervall;
            this.mAnlyzTimer.Elapsed += new EventHandler(this.mAnlyzTimer_Elapsed);
        }

        /// <summary>
        /// Both elapse handlers raise the same TimerElapsed, so subscribers cannot tell which timer
        /// fired.
        /// </summary>
        internal void mAnlyzTimer_Elapsed(object sender, EventArgs e)
        {
            if (this.TimerElapsed != null)
            {
                this.TimerElapsed();
            }
        }

        internal void mSystemTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (this.TimerElapsed != null)
            {
                this.TimerElapsed();
            }
        }

        /// <summary>
        /// Stop reaches the timer that Start used only if IsMeasurementStarting has the same value
        /// at both calls.
        /// </summary>
        internal void Start()
        {
            if (VXcpConfigurator.IsMeasurementStarting)
            {
                this.mAnlyzTimer.Start();
            }
            else
            {
                this.mSystemTimer.Start();
            }
        }

        internal void Stop()
        {
            if (VXcpConfigurator.IsMeasurementStarting)
            {
                this.mAnlyzTimer.Stop();
            }
            else
            {
                this.mSystemTimer.Stop();
            }
        }

        /// <summary>
        /// The null checks let Dispose run more than once. Afterwards both fields are null, so
        /// Start and Stop can no longer be used.
        /// </summary>
        internal void Dispose()
        {
            if (this.mSystemTimer != null)
            {
                this.mSystemTimer.Elapsed -= new ElapsedEventHandler(this.mSystemTimer_Elapsed);
                this.mSystemTimer.Dispose();
                this.mSystemTimer = null;
            }
            if (this.mAnlyzTimer != null)
            {
                this.mAnlyzTimer.Elapsed -= new EventHandler(this.mAnlyzTimer_Elapsed);
                ((IDisposable) this.mAnlyzTimer).Dispose();
                this.mAnlyzTimer = null;
            }
        }

        public delegate void TimerElapsedHandler();
    }
}
