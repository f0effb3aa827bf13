/*
 * Wraps the winmm multimedia timer so that it raises a managed Elapsed event, periodically when
 * AutoReset is on and once otherwise. The static constructor reads the device's period limits, and
 * the Intervall setter enforces them; changing Intervall, Resolution or AutoReset on a running
 * timer stops it and starts it again with the new settings. Start passes one of two stored
 * callbacks to timeSetEvent, and winmm runs them on its own thread. With synchronize set, they
 * forward Elapsed through SynchronizingObject when one is assigned and otherwise through the
 * AsyncOperation captured at construction; without it they raise Elapsed on the timer thread.
 */
namespace JaldaNex.StateMonitor.Timer
{
    using System;
    using System.Threading;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Multimedia timer.
    /// </summary>
    public sealed class MultimediaTimer : IDisposable
    {
        const int TIMERR_NOERROR = 0;

        private delegate void TimeProc(int id, int msg, int user, int param1, int param2);

        /// <summary>
        /// The callbacks are kept in fields so the delegates stay reachable while winmm holds
        /// pointers to them; a delegate created only for the call could be collected while the
        /// timer still fires.
        /// </summary>
        TimeProc timeProcPeriodic;
        TimeProc timeProcOneShot;

        private delegate void EventRaiser(System.EventArgs e);

        EventRaiser TimerElapsedEventRaiser;

        SendOrPostCallback CallbackTimerDelegate;

        public event System.EventHandler<System.EventArgs> Elapsed;

        private bool _disposed = false;

        System.ComponentModel.AsyncOperation mAsyncOperation = null;

        /// <summary>
        /// Holds the id returned by timeSetEvent; 0 means the call failed, which is why Start
        /// compares it with TIMERR_NOERROR.
        /// </summary>
        int mTimerID;
        bool mSynchronize;

        [DllImport("winmm.dll", EntryPoint = "timeGetDevCaps")]
        private static extern int timeGetDevCaps(ref TimerCaps caps, int sizeOfTimerCaps);

        [DllImport("winmm.dll", EntryPoint = "timeSetEvent")]
        private static extern int timeSetEvent(int delay, int resolution, TimeProc proc, int user, int mode);

        [DllImport("winmm.dll", EntryPoint = "timeKillEvent")]
        private static extern int timeKillEvent(int id);

        private volatile int mIntervall;
        private volatile int mResolution;
        private bool mRunning;
        private System.ComponentModel.ISynchronizeInvoke mSynchronizingObject;
        private static TimerCaps mTimerCaps;
        private bool mAutoReset;

        public int Intervall
        {
            get { return mIntervall; }
            set
            {
                // The period must lie within the device limits read by the static constructor,
                // while Resolution only has to be non-negative.
                if (value < Capabilities.PeriodMin || value > Capabilities.PeriodMax)
                    throw new System.ArgumentOutOfRangeException("Period", value, "Multimedia Timer period out of range.");

                mIntervall = value;

                if (IsRunning)
                {
                    Stop(); Start();
                }
            }
        }

        public int Resolution
        {
            get { return mResolution; }
            set
            {
                if (value < 0)
                    throw new System.ArgumentOutOfRangeException("Resolution", value, "Multimedia timer resolution out of range.");

                mResolution = value; if (IsRunning) { Stop(); Start(); }
            }
        }

        public bool IsRunning { get { return mRunning; } }

        public System.ComponentModel.ISynchronizeInvoke SynchronizingObject
        {
            get { return mSynchronizingObject; }
            set { mSynchronizingObject = value; }
        }

        public static JaldaNex.StateMonitor.Timer.TimerCaps Capabilities { get { return mTimerCaps; } }

        public bool AutoReset
        {
            get { return mAutoReset; }
            set
            {
                mAutoReset = value;
                if (IsRunning)
                {
                    Stop(); Start();
                }
            }
        }


        static MultimediaTimer()
        {
            // Fills mTimerCaps once per process, before any code can read Capabilities.
            timeGetDevCaps(ref mTimerCaps, Marshal.SizeOf(mTimerCaps));
        }

        private void ElapsedEventRaiser(object arg)
        {
            // Copying the event to a local first keeps a handler removed on another thread,
            // between the null check and the call, from causing a null dereference.
            var baa = Elapsed;
            if (baa != null)
                baa(this, (System.EventArgs)arg);
        }

        public MultimediaTimer(bool synchronize)
        {
            mSynchronize = synchronize;
            Initialize();
        }

        private void Initialize()
        {
            mAutoReset = true;
            mIntervall = Capabilities.PeriodMin;
            mResolution = 5;
            mRunning = false;
            timeProcPeriodic = TimerPeriodicEventCallback;
            timeProcOneShot = TimerOneShotEventCallback;

            if (mSynchronize)
            {
                CallbackTimerDelegate = ElapsedEventRaiser;
                // CreateOperation captures the SynchronizationContext current at construction, so
                // a timer built on a UI thread posts Elapsed back to that thread.
                mAsyncOperation = System.ComponentModel.AsyncOperationManager.CreateOperation(null);
            }
            TimerElapsedEventRaiser = new EventRaiser(this.ElapsedEventRaiser);
        }

        public void Start()
        {
            if (IsRunning)
                return;

            // Mode 1 asks winmm for a periodic event and mode 0 for a one-shot event.
            if (mAutoReset)
                mTimerID = timeSetEvent(Intervall, Resolution, timeProcPeriodic, 0, 1);
            else
                mTimerID = timeSetEvent(Intervall, Resolution, timeProcOneShot, 0, 0);

            if (mTimerID != TIMERR_NOERROR)
            {
                mRunning = true;
            }
            else throw new System.ApplicationException("Unable to start multimedia Timer.");
        }

        public void Stop()
        {
            timeKillEvent(mTimerID);
            mRunning = false;
        }

        private void TimerPeriodicEventCallback(int id, int msg, int user, int param1, int param2)
        {
            if (mSynchronize)
            {
                if (mSynchronizingObject != null)
                {
                    // BeginInvoke queues the raiser on the synchronizing object's thread and
                    // returns without waiting, so handlers do not hold up the winmm thread.
                    mSynchronizingObject.BeginInvoke(TimerElapsedEventRaiser, 
                                                     new object[] { System.EventArgs.Empty });
                }
                else
                {
                    mAsyncOperation.Post(CallbackTimerDelegate, System.EventArgs.Empty);
                }
            }
            else
                this.ElapsedEventRaiser(System.EventArgs.Empty);
        }

        private void TimerOneShotEventCallback(int id, int msg, int user, int param1, int param2)
        {
            // Stopping before raising a one-shot event marks the timer idle so Start can arm it again.
            Stop();

            if (mSynchronize)
            {
                if (mSynchronizingObject != null)
                {
                    mSynchronizingObject.BeginInvoke(TimerElapsedEventRaiser, 
                                                     new object[] { System.EventArgs.Empty });
                }
                else
                {
                    mAsyncOperation.Post(CallbackTimerDelegate, System.EventArgs.Empty);
                }
            }
            else
            {
                this.ElapsedEventRaiser(System.EventArgs.Empty);
            }

        }

        public void Dispose()
        {
            CleanUp(true);

            GC.SuppressFinalize(this);
        }

        private void CleanUp(bool disposing)
        {
            if (!this._disposed)
            {
                // Disposing stops a running timer so winmm stops calling back into this instance;
                // a second call does nothing because _disposed is already set.
                if (IsRunning)
                    Stop();

                this._disposed = true;
            }
        }

        ~MultimediaTimer()
        {
            CleanUp(false);
        }
    }
}
