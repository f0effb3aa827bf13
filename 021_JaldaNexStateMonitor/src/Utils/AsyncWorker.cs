/*
 * Wraps a BackgroundWorker so a host object can run its AsyncFunction on a worker thread and get
 * progress, completion and cancel callbacks posted to a synchronization context captured once for
 * the class. RunWorkerAsync starts a run, and DoWork runs the host function inside a
 * ConstantAnlyzThreadEnvironment. The BackgroundWorker events are then re-posted to the host
 * through that context. An AutoResetEvent is reset when work starts and set when it ends, so other
 * code can wait for a run to finish.
 */
using System.ComponentModel;
using System.Threading;

namespace JaldaNex.StateMonitor.Utils
{
    using System;

    class AsyncWorker : IDisposable
    {
        private bool _disposed;        

        /// <summary>
        /// The only accessible constructor is the one that takes a host.
        /// </summary>
        private AsyncWorker()
        {
        }

        // thread sync context
        static readonly SynchronizationContext mSyncContext = AsyncOperationManager.SynchronizationContext;        
        
        // background working thread
        private BackgroundWorker mBackgroundWorker;

        // async-worker host
        private IAsyncWorkerHost mHost;

        // thread event to wait during thread is running (autoreset)
        public AutoResetEvent ResetEvent
        {
            get { return mResetEvent; }
        }

        private AutoResetEvent mResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Set by CancelWorkerAsync and cleared by RunWorkerAsync; WorkCompleted treats it as a
        /// cancel even when the worker did not report Cancelled.
        /// </summary>
        private bool mThreadCanceled;

        // returns ref to sync context
        public SynchronizationContext GetGuiSyncContext()
        {
            return mSyncContext;
        }

        public AsyncWorker(IAsyncWorkerHost host)
        {
            // set host
            mHost = host;

            // thread cancel ==> false
            mThreadCanceled = false;

            // create thread and set handler
            mBackgroundWorker = new BackgroundWorker();
            mBackgroundWorker.DoWork += new DoWorkEventHandler(DoWork);
            mBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WorkCompleted);
            mBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(WorkProgressChanged);

            // set attrib
            mBackgroundWorker.WorkerSupportsCancellation = true;
            mBackgroundWorker.WorkerReportsProgress = true;
        }

        public bool IsThreadCanceled()
        {
            return mThreadCanceled;
        }

        public bool IsThreadRunning()
        {
            return mBackgroundWorker.IsBusy;
        }

        /// <summary>
        /// Start thread
        /// </summary>
        /// <param name="argument">Thread arguments</param>
        /// 
        public void RunWorkerAsync(Object argument)
        {
            // thread cancel ==> false
            mThreadCanceled = false;

            // start thread
            mBackgroundWorker.RunWorkerAsync(argument);
        }

        public void CancelWorkerAsync()
        {
            // thread cancel ==> true
            mThreadCanceled = true;

            // cancel thread
            mBackgroundWorker.CancelAsync();
        }

        /// <summary>
        /// Runs on the worker thread; the event stays unsignalled while the host function runs.
        /// </summary>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            // reset thread event (wait)
            mResetEvent.Reset();

            using (ConstantAnlyzThreadEnvironment tmpAnlyzThreadEnvironment = new ConstantAnlyzThreadEnvironment(mHost.Application))
            {
                // thread function
                try
                {
                    BackgroundWorker worker = sender as BackgroundWorker;
                    mHost.AsyncFunction(worker, e);
                }
                catch (Exception)
                {
                    // The exception leaves DoWork after the environment is disposed;
                    // BackgroundWorker then hands it to the completion handler as Error, and the
                    // Set below is skipped.
                    throw;
                }
            }

            // set thread event (no waiting)
            mResetEvent.Set();
        }

        /// <summary>
        /// Also sets the event, so waiters are released even when DoWork threw.
        /// </summary>
        private void WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // set thread event (no waiting)
            mResetEvent.Set();

            // pass the completion on to the GUI thread
            SendOrPostCallback callback = new SendOrPostCallback(WorkCompleted);
            mSyncContext.Post(callback, e);
        }

        private void WorkProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // pass the progress on to the GUI thread
            SendOrPostCallback callback = new SendOrPostCallback(WorkProgressChanged);
            mSyncContext.Post(callback, e);
        }

        private void WorkCompleted(Object args)
        {
            RunWorkerCompletedEventArgs a = args as RunWorkerCompletedEventArgs;
            if (a == null)
                return;

            // ERROR
            if (a.Error != null)
                return;


            // CANCEL?
            if (a.Cancelled || this.mThreadCanceled)
                mHost.OnWorkerAsyncCanceled(a);
            else
                mHost.OnWorkerAsyncCompleted(a);
        }

        private void WorkProgressChanged(Object args)
        {
            ProgressChangedEventArgs a = args as ProgressChangedEventArgs;
            if (a == null)
                return;

            // notify host about progress
            mHost.OnWorkerAsyncProgressChanged(a.ProgressPercentage);
        }

        #region Dispose

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Removing a new delegate instance works because delegates compare by target
                    // and method.
                    mBackgroundWorker.DoWork -= new DoWorkEventHandler(DoWork);
                    mBackgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(WorkCompleted);
                    mBackgroundWorker.ProgressChanged -= new ProgressChangedEventHandler(WorkProgressChanged);

                    mBackgroundWorker.Dispose();
                    mResetEvent.Dispose();
                }
                _disposed = true;
            }
        }

        ~AsyncWorker()
        {
            Dispose(false);
        }

        #endregion
    }
}
