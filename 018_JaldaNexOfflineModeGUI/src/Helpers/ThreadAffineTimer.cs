using System;
using System.Threading;
using System.Timers;
namespace JaldaNex.OfflineMode.GUI.Helpers
{
    /// <summary>
    /// System.Timers.Timer raises Elapsed on a thread-pool thread, so subscribers that touch
    /// controls must use ThreadAffineElapsed instead.
    /// </summary>
    internal class ThreadAffineTimer : System.Timers.Timer
    {
        private readonly SynchronizationContext mSyncContext;
        public event EventHandler ThreadAffineElapsed; //!< raised if interval has elapsed, marshalled to the registering thread's context

        public ThreadAffineTimer(SynchronizationContext syncContext)
            : this(syncContext, 100)
        {
        } //default interval is 100ms

        public ThreadAffineTimer(SynchronizationContext syncContext, double interval) : base(interval)
        {
            if (syncContext == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => syncContext));
            }
            mSyncContext = syncContext;
            Elapsed += ThreadAffineTimer_Elapsed;
        }

        /// <summary>
        ///     callback for base.Elapsed event, responsible for marshalling to another thread
        /// </summary>
        private void ThreadAffineTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Post is asynchronous, so the timer thread never blocks on the context's thread, and
            // ticks can queue up if that thread is busy.
            mSyncContext.Post(o => RaiseThreadAffineElapsedEvent(), null);
        }

        /// <summary>
        ///     Helper method responsible for event raising
        /// </summary>
        private void RaiseThreadAffineElapsedEvent()
        {
            // The check runs on the context's thread when the posted callback executes, so a
            // handler removed in the meantime is not called.
            if (ThreadAffineElapsed != null)
            {
                ThreadAffineElapsed(this, EventArgs.Empty);
            }
        }
    }
}
