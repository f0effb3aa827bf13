using System;
using System.ComponentModel;

namespace JaldaNex.OfflineMode.GUI.Helpers
{
    /// <summary>
    /// A background worker whose RunWorkerAsync does nothing while it is busy, and which reports no
    /// progress once it is disposed.
    /// </summary>
    internal class SafeBackgroundWorker : BackgroundWorker
    {
        /// <summary>
        /// Starts the work unless the worker is busy or disposed.
        /// </summary>
        public new void RunWorkerAsync(object argument)
        {
            if (!IsBusy && !mIsDisposed)
            {
                base.RunWorkerAsync(argument);
            }
        }

        /// <summary>
        /// Reports progress unless the worker is disposed.
        /// </summary>
        public new void ReportProgress(int percentProgress, object userState)
        {
            if (!mIsDisposed)
            {
                base.ReportProgress(percentProgress, userState);
            }
        }

        protected override void Dispose(bool disposing)
        {
            mIsDisposed = true;
            base.Dispose(disposing);
        }

        private volatile bool mIsDisposed;
    }
}
