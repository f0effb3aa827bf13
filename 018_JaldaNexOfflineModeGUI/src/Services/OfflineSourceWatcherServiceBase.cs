using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Timers;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Services.Data;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;
using Timer = System.Timers.Timer;

namespace JaldaNex.OfflineMode.GUI.Services
{
    /// <summary>
    /// File events are marshalled onto the UI synchronization context, collected in a change
    /// dictionary and reported in batches by a one-shot timer, so a burst of events becomes one
    /// notification.
    /// </summary>
    internal abstract class OfflineSourceWatcherServiceBase : IOfflineSourceWatcherService, IDisposable
    {
        private EventHandler<WatcherEventArgs> mUpdateSuggested;

        /// <summary>
        /// Initializes a new instance of the <see cref="OfflineSourceWatcherServiceBase"/> class.
        /// </summary>
        /// <param name="updateInterval">The update interval; default: 100ms</param>
        protected OfflineSourceWatcherServiceBase(int updateInterval = 100)
        {
            // Must run before the timer exists, so every later Post and Send targets the Windows
            // Forms context captured here.
            HealBrokenSynchContext();

            mUpdateTimer = new Timer(updateInterval);
            mUpdateTimer.Elapsed += mUpdateTimer_Elapsed;
            // One-shot timer: it is re-armed only by new changes or by ResetTimer while entries
            // remain, so it stops on its own once the change dictionary is empty.
            mUpdateTimer.AutoReset = false;
        }

        /// <summary>Event that occurs when a file watcher inventory found updates</summary>
        public event EventHandler<WatcherEventArgs> UpdateSuggested
        {
            // Lock-free add: repeats the combine until no other thread replaced the delegate
            // between read and swap, so concurrent subscribers are never lost.
            add
            {
                EventHandler<WatcherEventArgs> oldEventHandler;
                EventHandler<WatcherEventArgs> currentEventHandler = mUpdateSuggested;

                do
                {
                    oldEventHandler = currentEventHandler;
                    EventHandler<WatcherEventArgs> newEventHandler = (EventHandler<WatcherEventArgs>)Delegate.Combine(oldEventHandler, value);
                    currentEventHandler = Interlocked.CompareExchange(ref mUpdateSuggested, newEventHandler, oldEventHandler);
                } while (currentEventHandler != oldEventHandler);
            }

            // Lock-free remove with the same retry loop as add; removing a handler that was never
            // added leaves the list unchanged.
            remove
            {
                EventHandler<WatcherEventArgs> oldEventHandler;
                EventHandler<WatcherEventArgs> currentEventHandler = mUpdateSuggested;

                do
                {
                    oldEventHandler = currentEventHandler;
                    EventHandler<WatcherEventArgs> newEventHandler = (EventHandler<WatcherEventArgs>)Delegate.Remove(oldEventHandler, value);
                    currentEventHandler = Interlocked.CompareExchange(ref mUpdateSuggested, newEventHandler, oldEventHandler);
                } while (currentEventHandler != oldEventHandler);
            }
        }

        #region Change log
        /// <summary>
        /// watcher dictionary: Key - Path, Value - Source/watcher tuple
        /// </summary>
        protected readonly Dictionary<string, Tuple<IOfflineSource, FileSystemWatcher>> mWatcherDict = new Dictionary<string, Tuple<IOfflineSource, FileSystemWatcher>>();

        /// <summary>
        /// change dictionary: Key - offline source, Value - ChangeState
        /// </summary>
        protected readonly ConcurrentDictionary<IOfflineSource, ChangeState> mChangeDict = new ConcurrentDictionary<IOfflineSource, ChangeState>();
        #endregion

        protected volatile Timer mUpdateTimer;
        protected SynchronizationContext mCurrentSyncContext;
        protected volatile bool mIsDisposed;

        /// <summary>Adds a whole collection of offline sources th the watcher</summary>
        /// <param name="offlineSources">The collection of offline sources to be watched</param>
        /// <exception cref="ArgumentNullException">Is thrown when <paramref name="offlineSources"/> is <c>null</c></exception>
        public void AddOfflineSources(IEnumerable<IOfflineSource> offlineSources)
        {
            if (offlineSources == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSources));
            }

            foreach (var offlineSource in offlineSources)
            {
                AddOfflineSource(offlineSource);
            }
        }

        /// <summary>Adds the given <paramref name="offlineSource"/> to the list of watched offline sources</summary>
        /// <param name="offlineSource">The offline source to add</param>
        /// <exception cref="ArgumentNullException">Is thrown when <paramref name="offlineSource"/> is <c>null</c></exception>
        public abstract void AddOfflineSource(IOfflineSource offlineSource);

        /// <summary>Removes a whole collection of offline sources form the watcher</summary>
        /// <param name="offlineSources">The collection of offline sources to be removed</param>
        /// <exception cref="ArgumentNullException">Is thrown when <paramref name="offlineSources"/> is <c>null</c></exception>
        public void RemoveOfflineSources(IEnumerable<IOfflineSource> offlineSources)
        {
            if (offlineSources == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSources));
            }

            foreach (var offlineSource in offlineSources)
            {
                RemoveOfflineSource(offlineSource);
            }
        }

        /// <summary>Removes the given <paramref name="offlineSource"/> from the list of watched offline sources</summary>
        /// <param name="offlineSource">The offline source to remove</param>
        /// <exception cref="ArgumentNullException">Is thrown when <paramref name="offlineSource"/> is <c>null</c></exception>
        public abstract void RemoveOfflineSource(IOfflineSource offlineSource);

        /// <summary>Retries a initial access to the give <paramref name="offlineSource"/></summary>
        /// <param name="offlineSource"></param>
        /// <remarks>
        /// Retry can only be successful if <see cref="IOfflineSource.SourceStatus"/> of <paramref name="offlineSource"/> is set to
        /// <see cref="OfflineSourceStatus.AccessDenied"/> or <see cref="OfflineSourceStatus.NotFound"/>
        /// </remarks>
        public abstract void RetryOfflineSourceAccess(IOfflineSource offlineSource);

        /// <summary>
        /// A missing context or a plain SynchronizationContext would run Post and Send on the
        /// calling thread, so a Windows Forms context is installed to keep events on the UI thread.
        /// </summary>
        private void HealBrokenSynchContext()
        {
            // The hosting application command line seems to break the synchronization context; it is healed here.
            if ((AsyncOperationManager.SynchronizationContext == null) ||
                (AsyncOperationManager.SynchronizationContext.GetType() == typeof(SynchronizationContext)))
            {
                AsyncOperationManager.SynchronizationContext = new System.Windows.Forms.WindowsFormsSynchronizationContext();
            }

            // Get current UI synchronization context for rasing the events thread save in UI-Thread.
            mCurrentSyncContext = AsyncOperationManager.SynchronizationContext;
        }

        #region Change log
        protected abstract bool CreateFileSystemWatcher(IOfflineSource offlineSource);

        /// <summary>
        /// Try to open the specified file in file system exclusively. Used to check if a file is in use already.
        /// </summary>
        /// <param name="offlineSource"></param>
        /// <returns>True if file could be opened exclusive or not found. False otherwise.</returns>
        protected abstract bool TryOpenSourceReadOnly(IOfflineSource offlineSource);

        /// <summary>
        /// Both dictionaries are cleaned, so a pending change for a removed source is never
        /// reported after removal.
        /// </summary>
        protected void RemoveOfflineSourceWatcher(IOfflineSource offlineSource, string key)
        {
            //Remove element from watcher dictionary
            if (mWatcherDict.ContainsKey(key))
            {
                FileSystemWatcher fileWatcher = mWatcherDict[key].Item2;
                // Raising is stopped before disposal so no further events arrive for this watcher.
                fileWatcher.EnableRaisingEvents = false;
                fileWatcher.Dispose();
                mWatcherDict.Remove(key);
            }

            //Remove element from change dictionary
            if (mChangeDict.ContainsKey(offlineSource))
            {
                ChangeState state;
                mChangeDict.TryRemove(offlineSource, out state);
            }
        }

        /// <summary>
        /// Order matters: changes are gathered and removed before the timer is re-armed, so the
        /// re-arm check sees only unprocessed entries; the event is raised last, outside the
        /// gathering.
        /// </summary>
        private void mUpdateTimer_Elapsed(object sender, EventArgs e)
        {
            IDictionary<IOfflineSource, ChangeState> localRemoveDict;
            var notifyChangesList = GatherChangesToBeNotifiedAndRemoved(out localRemoveDict);

            CleanUpChangeDir(localRemoveDict);
            ResetTimer();

            RaiseUpdateSuggestedEvent(notifyChangesList);
        }

        /// <summary>
        /// Gathers a list of changes to be updated and removed from the change dictionary.
        /// </summary>
        /// <param name="localRemoveDict">Container that will be returned containing all entries that have been processed.</param>
        /// <returns>A list of changed to be notified based on the change type and whether or not the associated file is in use.</returns>
        private IList<Tuple<IOfflineSource, ChangeType>> GatherChangesToBeNotifiedAndRemoved(out IDictionary<IOfflineSource, ChangeState> localRemoveDict)
        {
            var notifyChangesList = new List<Tuple<IOfflineSource, ChangeType>>();
            localRemoveDict = new Dictionary<IOfflineSource, ChangeState>();
            // Works on a snapshot because UI-thread posts may change the concurrent dictionary
            // while this runs on a timer thread.
            var localDict = new Dictionary<IOfflineSource, ChangeState>(mChangeDict);

            foreach (var change in localDict)
            {
                var changeType = change.Value.ChangeType;

                switch (changeType)
                {
                    // A source without a working watcher is retried on each tick until a watcher
                    // can be created, then reported as Watched.
                    case ChangeType.Invalid:
                        if (CreateFileSystemWatcher(change.Key))
                        {
                            changeType = ChangeType.Watched;
                            SetReportAndAddToRemoveDictionary(localRemoveDict, change);
                        }
                        break;

                    case ChangeType.Changed:
                    case ChangeType.Created:
                        // A file that cannot be opened yet, for example still being written, is
                        // kept as Invalid and retried on the next tick instead of being reported.
                        if (TryOpenSourceReadOnly(change.Key))
                        {
                            SetReportAndAddToRemoveDictionary(localRemoveDict, change);
                        }
                        else
                        {
                            changeType = ChangeType.Invalid;
                        }
                        break;

                    case ChangeType.Deleted:
                        SetReportAndAddToRemoveDictionary(localRemoveDict, change);
                        break;
                }

                // A state whose flag is still set from AddChangeToList is reported even if it
                // stays pending this tick; the flag is cleared so it is reported only once.
                if (change.Value.HasToBeReported)
                {
                    change.Value.HasToBeReported = false;
                    notifyChangesList.Add(new Tuple<IOfflineSource, ChangeType>(change.Key, changeType));
                }
            }

            return notifyChangesList;
        }

        /// <summary>
        /// Marks the change for reporting and queues it for removal; a duplicate key cannot occur
        /// because keys come from one dictionary snapshot.
        /// </summary>
        private static void SetReportAndAddToRemoveDictionary(IDictionary<IOfflineSource, ChangeState> removalDict, KeyValuePair<IOfflineSource, ChangeState> change)
        {
            if (removalDict == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => removalDict));
            }
            if (Equals(change, null))
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => change));
            }

            change.Value.HasToBeReported = true;
            removalDict.Add(change.Key, change.Value);
        }

        private void CleanUpChangeDir(IDictionary<IOfflineSource, ChangeState> localRemoveDict)
        {
            ChangeState removableItem;

            foreach (KeyValuePair<IOfflineSource, ChangeState> change in localRemoveDict)
            {
                mChangeDict.TryRemove(change.Key, out removableItem);
            }
        }

        private void ResetTimer()
        {
            // reset timer if faulty or remaining files to process
            if ((!mIsDisposed) && (mChangeDict.Count != 0))
            {
                mUpdateTimer.Enabled = true;
            }
        }

        protected static ChangeType GetChangeType(WatcherChangeTypes changes)
        {
            switch (changes)
            {
                case WatcherChangeTypes.Changed:
                    return ChangeType.Changed;

                case WatcherChangeTypes.Created:
                    return ChangeType.Created;

                case WatcherChangeTypes.Deleted:
                    return ChangeType.Deleted;

                // Any other value, including Renamed or combined flags, is treated as a change.
                default:
                    return ChangeType.Changed;
            }
        }
        #endregion Change log

        #region Event handlers
        protected virtual void FileSystemWatcher_FileRenamed(object sender, RenamedEventArgs e)
        {
            // Abort if object has been disposed, ...
            if (mIsDisposed)
            {
                return;
            }

            // but continue outside lock since the update event of the synchronization
            // context may cause a direct call here due to loaded busmaster
            // window in the same thread
            mCurrentSyncContext.Post((unused) =>
            {
                // only handle events on known offline sources
                if (mWatcherDict.ContainsKey(e.OldFullPath))
                {
                    AddChangeToList(e.OldFullPath, WatcherChangeTypes.Deleted);
                }

                if (mWatcherDict.ContainsKey(e.FullPath))
                {
                    AddChangeToList(e.FullPath, WatcherChangeTypes.Created);
                }
            }, null);
        }

        protected virtual void FileSystemWatcher_FileChanged(object sender, FileSystemEventArgs e)
        {
            // Abort if object has been disposed, ...
            if (mIsDisposed)
            {
                return;
            }

            // but continue outside lock since the update event of the synchronization
            // context may cause a direct call here due to loaded busmaster
            // window in the same thread
            mCurrentSyncContext.Post((unused) =>
            {
                AddChangeToList(e.FullPath, e.ChangeType);
            }, null);
        }
        #endregion

        #region Event notify methods
        protected virtual void AddChangeToList(string path, WatcherChangeTypes changes)
        {
            ChangeType ck = GetChangeType(changes);

            // Get the corresponding offline source
            IOfflineSource offlineSource = null;
            if (!mIsDisposed && mWatcherDict.ContainsKey(path))
            {
                offlineSource = mWatcherDict[path].Item1;
            }

            // If the source is already disposed do nothing
            if (offlineSource == null)
            {
                return;
            }

            var newChangeState = new ChangeState(DateTime.Now, ck, true);

            // An existing state object is updated in place, so its report flag and identity
            // survive and only time and type take the latest event.
            mChangeDict.AddOrUpdate(offlineSource, newChangeState, (filePath, oldChangeState) =>
                {
                    oldChangeState.ChangeTime = newChangeState.ChangeTime;
                    oldChangeState.ChangeType = newChangeState.ChangeType;
                    return oldChangeState;
                });

            // Reset the timer (do not reset if already disposed) to run it later during the next call
            if (!mIsDisposed)
            {
                mUpdateTimer.Enabled = true;
            }
        }

        private void RaiseUpdateSuggestedEvent(ICollection<Tuple<IOfflineSource, ChangeType>> notifyChangesList)
        {
            // Send blocks the timer thread until the UI thread has run the handlers, so the next
            // tick cannot overlap a notification in progress.
            mCurrentSyncContext.Send((unused) =>
            {
                if ((mUpdateSuggested != null) && (notifyChangesList.Count > 0))
                {
                    mUpdateSuggested(this, new WatcherEventArgs(notifyChangesList));
                }
            }, null);
        }
        #endregion Event notify methods

        #region IDisposable
        public void Dispose()
        {
            // Set first so that in-flight event callbacks and timer ticks stop scheduling work.
            mIsDisposed = true;

            foreach (var watcher in mWatcherDict)
            {
                var fileWatcher = watcher.Value.Item2;
                fileWatcher.EnableRaisingEvents = false;
                fileWatcher.Dispose();
            }

            mWatcherDict.Clear();

            if (mUpdateTimer != null)
            {
                mUpdateTimer.Enabled = false;
                mUpdateTimer.Close();
                mUpdateTimer.Elapsed -= mUpdateTimer_Elapsed;
                mUpdateTimer.Dispose();
                mUpdateTimer = null;
            }
        }

        #endregion
    }
}
