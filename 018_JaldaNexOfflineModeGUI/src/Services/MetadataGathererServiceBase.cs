using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.Services.Data;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    /// <summary>
    /// Serves as a base class for a class which implements <see cref="IMetadataGathererService{TItem}"/>.
    /// </summary>
    internal abstract class MetadataGathererServiceBase<TItem, TMetadata> : IMetadataGathererService<TItem>, IDisposable
        where TItem : class
        where TMetadata : class
    {
        #region Public properties

        public event EventHandler<MetadataGatheringFailedEventArgs<TItem>> MetadataGatheringFailed;

        #endregion
        #region Private fields

        #region Background worker thread related fields

        private readonly ConcurrentQueue<TItem> mItemsToProcess = new ConcurrentQueue<TItem>();
        /// <summary>
        /// Progress reporting carries each result back to the thread that started the worker, where
        /// ProcessMetadataOnCallerThread runs.
        /// </summary>
        private readonly SafeBackgroundWorker mBackgroundWorker = new SafeBackgroundWorker() { WorkerReportsProgress = true };

        /// <summary>
        /// True when no worker run is active or pending; AddItem and RunWorkerCompleted use it to
        /// start or restart the worker.
        /// </summary>
        private Boolean mWorkerCompleted = true;

        #endregion
        #region Worker done and dispose

        // The mIsDisposed bool and the mWorkerDoneEvent allow to make sure that gathering metadata has been successfully completed (or aborted with an exception)
        // when the object is being disposed.
        private readonly ManualResetEvent mWorkerDoneEvent = new ManualResetEvent(false);
        private Boolean mIsDisposed = false;

        #endregion
        #region Item being processed and Remove items

        private readonly Object mItemCurrentlyBeingProcessedLockObj = new Object(); // This lock object is a part of concurrency mitigation-related concept.
        private TItem mItemCurrentlyBeingProcessed; // This is variable must be accessed ONLY in the mItemCurrentlyBeingProcessedLockObj lock.

        #endregion

        #endregion
        #region Constructors

        /// <summary>
        /// Handlers are attached once, here, so every run of the same worker raises the same
        /// callbacks.
        /// </summary>
        public MetadataGathererServiceBase()
        {
            this.mBackgroundWorker.ProgressChanged += this.BackgroundWorker_ProgressChanged;
            this.mBackgroundWorker.RunWorkerCompleted += this.BackgroundWorker_RunWorkerCompleted;
            this.mBackgroundWorker.DoWork += this.BackgroundWorker_DoWork;
        }

        #endregion
        #region Public methods

        /// <summary>
        /// Dedup only checks queued items, not the one currently being processed, so that item may
        /// be queued again.
        /// </summary>
        public void AddItem(TItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException();
            }

            this.CheckIfItemValidOrThrow(item);

            // Check if this item is not already in the collection to process.
            if (this.mItemsToProcess.Any(anItem => this.AreItemsConsideredDuplicates(item, anItem)))
            {
                // There is a corresponding element in the collection which has been scheduled for processing.
                return;
            }

            this.mItemsToProcess.Enqueue(item);

            // Make sure that a worker is running, but only if there is something for the worker to do.
            if (this.mWorkerCompleted)
            {
                // The flag is cleared before starting, so a later AddItem does not call
                // RunWorkerAsync on a worker that is already busy.
                this.mWorkerCompleted = false;
                this.mWorkerDoneEvent.Reset();
                this.mBackgroundWorker.RunWorkerAsync(null);
            }
        }

        /// <summary>
        /// Items are matched by Contains on the materialized array, so the type's equality decides
        /// what gets removed.
        /// </summary>
        public void RemoveItems(IEnumerable<TItem> itemsToRemove)
        {
            if (itemsToRemove == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => itemsToRemove));
            }

            // Holding the lock keeps the worker from dequeuing while the queue is drained and
            // refilled, and keeps the current item fixed.
            lock (this.mItemCurrentlyBeingProcessedLockObj)
            {
                // The input is materialized once, since it is enumerated once per queued item and
                // once for cancellation.
                var itemsToRemoveEnumeratedCollection = itemsToRemove as TItem[] ?? itemsToRemove.ToArray();

                // Inform about cancellation of current item processing.
                foreach (var itemToRemove in itemsToRemoveEnumeratedCollection)
                {
                    this.SignalizeCancelationOfCurrentItemProcessing(itemToRemove);
                }

                var itemsToProcessList = new List<TItem>();

                // We remove all items from the given queue.
                while (this.mItemsToProcess.TryDequeue(out TItem item))
                {
                    // The removed item shall not be in the given collection.
                    if (!itemsToRemoveEnumeratedCollection.Contains(item))
                    {
                        itemsToProcessList.Add(item);
                    }
                }

                // Re-add all retrieved items again (only those which do not exist in the passed collection).
                foreach (var item in itemsToProcessList)
                {
                    // Re-adding goes back through AddItem, so surviving items are validated and
                    // deduplicated again, and it may start the worker.
                    this.AddItem(item);
                }
            } // lock(mItemCurrentlyBeingProcessedLockObj)
        }

        /// <summary>
        /// Queued items are dropped without any notice; only the item already being processed is
        /// cancelled.
        /// </summary>
        public void RemoveAllItems()
        {
            lock (this.mItemCurrentlyBeingProcessedLockObj)
            {
                // We remove all items from the given queue.
                while (this.mItemsToProcess.TryDequeue(out TItem item))
                {
                    // Do not add to any collection as there is no need to.
                }

                // We tell descendant class to stop processing the current item.
                this.CancelCurrentItemProcessing();
            }
        }

        #endregion
        #region Protected abstract methods

        /// <summary>
        /// This method runs on a worker (background) thread.
        /// The method returns the gathered metadata or a processing error.
        /// If the underlying task is cancelled the method can return null.
        /// </summary>
        protected abstract IDataReport<TMetadata> GetMetadataOnBackgroundThread(TItem item);

        /// <summary>
        /// This method runs on the caller thread in the context of a ProgressChanged event.
        /// </summary>
        protected abstract void ProcessMetadataOnCallerThread(BackgroundThreadResult<TItem, IDataReport<TMetadata>> result);

        /// <summary>
        /// This method runs on the caller thread.
        /// The method allows to cancel the processing of the item retrieved in the previous call to GetMetadataOnBackgroundThread.
        /// If there is no item being processed, then the method shall complete safely without raising any exceptions.
        /// </summary>
        protected abstract void CancelCurrentItemProcessing();

        #endregion
        #region Protected virtual methods

        /// <summary>
        /// This method runs in the context of the thread which calls the AddItem method.
        /// It throws an exception if the item is invalid.
        /// </summary>
        protected virtual void CheckIfItemValidOrThrow(TItem item)
        {
        }

        /// <summary>
        /// This method runs in the context of the thread which calls the AddItem method.
        /// It determines if the two items are the same. The idea is that duplicates shall be removed.
        /// </summary>
        protected virtual Boolean AreItemsConsideredDuplicates(TItem item1, TItem item2) => false;

        #endregion
        #region EventManaging

        #region Protected methods

        protected void RaiseMetadataGatheringFailedEvent(MetadataGatheringFailedEventArgs<TItem> e)
        {
            if (this.MetadataGatheringFailed != null)
            {
                this.MetadataGatheringFailed(this, e);
            }
        }

        #endregion

        #endregion
        #region Private methods

        /// <summary>
        /// This method runs on the caller thread in the context of the item removal.
        /// </summary>
        private void SignalizeCancelationOfCurrentItemProcessing(TItem item)
        {
            // Reference comparison, so only the exact instance being processed is cancelled, never
            // an equal copy.
            if (ReferenceEquals(this.mItemCurrentlyBeingProcessed, item))
            {
                this.CancelCurrentItemProcessing();
            }
        }

        #endregion
        #region Private Event handlers
        #region Background worker BackgroundWorker_DoWork (asynchronous)

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The event is reset at the start of each run, so Dispose waits for the run that
                // is currently active.
                this.mWorkerDoneEvent.Reset();

                while (this.TryDequeueItemThreadSafe(out TItem currentItem))
                {
                    try
                    {
                        IDataReport<TMetadata> result = this.GetMetadataOnBackgroundThread(currentItem);

                        // If result is null it means that the gathering has been cancelled.
                        // Thus we shall not report the progress.
                        if (result == null)
                        {
                            // A cancelled item gets no callback on the caller thread at all.
                            continue;
                        }

                        // The percentage value is ignored; the whole payload travels in UserState.
                        this.mBackgroundWorker.ReportProgress(1, new BackgroundThreadResult<TItem, IDataReport<TMetadata>>(currentItem, result, null));
                    }
                    catch (Exception ex)
                    {
                        // Per-item exceptions are reported as results, so one failing item does
                        // not stop the rest of the queue.
                        this.mBackgroundWorker.ReportProgress(1, new BackgroundThreadResult<TItem, IDataReport<TMetadata>>(currentItem, null, ex));
                    }
                }
            }
            finally
            {
                // Set even if the loop throws, so Dispose never waits forever.
                this.mWorkerDoneEvent.Set();
            }
        }

        private Boolean TryDequeueItemThreadSafe(out TItem item)
        {
            // There is an edge case when the RemoveItems was called and the item currently being processed was removed but its metadata has been gathered.
            // It will be in the current collection but will not correspond to any item in the the OfflineSourceService collection.
            lock (this.mItemCurrentlyBeingProcessedLockObj)
            {
                item = default(TItem); // We initialize this just to silent compiler warnings.

                if (this.mItemsToProcess.TryDequeue(out item))
                {
                    // The current item is recorded under the same lock as the dequeue, so
                    // RemoveItems never sees a dequeued item that is not yet marked current.
                    this.mItemCurrentlyBeingProcessed = item;
                    return true;
                }

                // Cleared when the queue empties, so a later removal cannot cancel an item that
                // has finished.
                this.mItemCurrentlyBeingProcessed = default(TItem);
                return false;
            }
        }

        #endregion

        #region Background worker RunWorkerCompleted (synchronous).

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // Any error thrown by the worker is rethrown on the caller thread.
                throw e.Error;
            }

            // Items added after the worker's last dequeue but before completion are handled by
            // starting a new run.
            if (this.mItemsToProcess.IsEmpty)
            {
                this.mWorkerCompleted = true;
            }
            else
            {
                this.mWorkerDoneEvent.Reset();
                this.mBackgroundWorker.RunWorkerAsync(null);
            }
        }

        #endregion

        #region Background worker BackgroundWorker_ProgressChanged (synchronous)

        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The cast holds because DoWork only ever reports this payload type.
            BackgroundThreadResult<TItem, IDataReport<TMetadata>> result = (BackgroundThreadResult<TItem, IDataReport<TMetadata>>)e.UserState;

            this.ProcessMetadataOnCallerThread(result);
        }

        #endregion
        #endregion
        #region IDisposable

        public void Dispose()
        {
            try
            {
                if (!this.mIsDisposed)
                {
                    // Stop any further processing.
                    if (!this.mWorkerCompleted)
                    {
                        // Empties the queue and cancels the current item so the worker loop ends
                        // quickly.
                        this.RemoveAllItems();

                        // Wait until the background worker is done to avoid return from the Dispose function while the background thread is still working.
                        this.mWorkerDoneEvent.WaitOne();
                        // Closed only on this path; when no run was active, the event is left
                        // open.
                        this.mWorkerDoneEvent.Close();
                    }

                    this.mBackgroundWorker.Dispose();
                }
            }
            finally
            {
                // Marked disposed in finally, so a second Dispose call does nothing even if the
                // first one threw.
                this.mIsDisposed = true;
            }
        }

        #endregion
    }
}
