using System;
using System.Linq;

namespace JaldaNex.MapWindow.Utils
{
    /// <summary>
    /// Util to provide time cursor functionality.
    /// </summary>
    internal sealed class TimeCursorUtil
    {
        /// <summary>
        /// Lazy defaults to thread-safe initialization, so concurrent first calls to Instance still
        /// build only one object.
        /// </summary>
        private static readonly Lazy<TimeCursorUtil> lazy = new Lazy<TimeCursorUtil>(() => new TimeCursorUtil());

        public static TimeCursorUtil Instance
        {
            get
            {
                return lazy.Value;
            }
        }

        /// <summary>
        /// Private so Instance is the only way to obtain the util.
        /// </summary>
        private TimeCursorUtil() { }

        private bool mWasActive;
        private bool mTracing;
        private IMapWindowHook mHook;

        /// <summary>
        /// Triggers a trace to on given event time.
        /// </summary>
        /// <param name="hook"> the CANape object, usually a MapWindow object. </param>
        /// <param name="eventTimeNs"> the time of the event to trace to in nano seconds from measurement start.</param>
        internal void DoTrace(IMapWindowHook hook, long eventTimeNs)
        {
            mHook = hook;
            // The sync state is captured before activating, so Reset knows whether global sync was
            // on before the trace.
            mWasActive = ((ISyncViewHost)mHook).GetSyncState();
            // Calling DoTrace again while tracing re-reads the state, which is then active, so the
            // first captured state is lost.
            mTracing = true;
            if (!mWasActive)
            {
                ((ISyncViewHost)mHook).ActivateGlobalSync();
            }
            ((ISyncViewHost)mHook).SetGlobalSyncTime(eventTimeNs);
        }

        internal bool IsTracing
        {
            get
            {
                return mTracing;
            }
        }

        /// <summary>
        /// Resets the CANape hook to its state before tracing.
        /// </summary>
        internal void Reset()
        {
            // Reset needs a prior DoTrace: with mHook still null and mWasActive false, the cast
            // call throws.
            mTracing = false;
            if (!mWasActive)
            {
                ((ISyncViewHost)mHook).DeactivateGlobalSync();
            }
        }
    }
}
