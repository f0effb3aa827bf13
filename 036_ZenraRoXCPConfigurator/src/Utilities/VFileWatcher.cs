/*
 * Watches a main file and each file in a database's include list, with one FileSystemWatcher per
 * lower-cased path, and turns their notices into FileChanged, FileDeleted, FileRenamed and
 * FileDeletedTimerElapsed events. Change notices are thinned out twice: a 500 ms one-shot timer
 * and a flag drop repeats, and a last-write-time check drops notices within 50 ms of the last
 * reported write. A deletion is reported at once and then starts a one-second timer whose expiry
 * raises FileDeletedTimerElapsed. InitTimer must run before change or delete notices are passed
 * on, and ClearFileWatcher tears down all watchers and both timers.
 */
namespace ZenraRo.XCPConfigurator.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Timers;
    using ZenraRo.XCPConfigurator.Application;
    using Vector.McModule;

    internal class VFileWatcher
    {
        /// <summary>
        /// Guards the watcher list, both timers and the change flag, since watcher events, timer
        /// callbacks and callers can arrive on different threads.
        /// </summary>
        private object mLockObject;
        private VFileSystemWatcherList mFileWatcherList;
        private Timer mOnFileChangeTimer;
        /// <summary>
        /// True while a change notice may be reported. The first reported notice sets it false, and
        /// the change timer's elapse sets it back to true.
        /// </summary>
        private bool mOnFileChangeTimerElapsed;
        /// <summary>
        /// Write time of the last reported change. It starts at DateTime.MinValue, so the first
        /// real write time is far enough away to pass the 50 ms check.
        /// </summary>
        private DateTime mLastChangedFile;
        private VTimerHelper mOnFileDeletedTimer;
        private JaldaNex.IApplication mApplication;

        public event VFileWatcher.FileRenamedHandler FileRenamed;

        public event VFileWatcher.FileChangedHandler FileChanged;

        public event VFileWatcher.FileDeletedHandler FileDeleted;

        public event VFileWatcher.FileDeletedTimerHandler FileDeletedTimerElapsed;

        /// <summary>
        /// Timers are not created here. Until InitTimer runs, OnFileChanged and OnFileDeleted
        /// return without raising anything.
        /// </summary>
        internal VFileWatcher(JaldaNex.IApplication application)
        {
            this.mFileWatcherList = new VFileSystemWatcherList();
            this.mLastChangedFile = DateTime.MinValue;
            this.mApplication = application;
            this.mLockObject = new object();
        }

        /// <summary>
        /// The flag starts true, so the first change notice is reported. The change timer is
        /// one-shot and starts disabled, and the delete timer is a 1000 ms VTimerHelper.
        /// </summary>
        internal void InitTimer()
        {
            lock (this.mLockObject)
            {
                this.mOnFileChangeTimerElapsed = true;
                this.mOnFileChangeTimer = new Timer(500.0);
                this.mOnFileChangeTimer.AutoReset = false;
                this.mOnFileChangeTimer.Elapsed += new ElapsedEventHandler(this.mOnFileChangeTimer_Elapsed);
                this.mOnFileChangeTimer.Enabled = false;
                this.mOnFileDeletedTimer = new VTimerHelper(this.mApplication, 1000u);
                this.mOnFileDeletedTimer.TimerElapsed += new VTimerHelper.TimerElapsedHandler(this.mOnFileDeletedTimer_Elapsed);
            }
        }

        /// <summary>
        /// Watches the main file first, then each include file from the database. Paths already in
        /// the list get no second watcher.
        /// </summary>
        internal void RegisterFileWatcher(string absoluteFilename, ISynchronizeInvoke syncObject, IDatabase mcDatabase)
        {
            this.EnableFileWatcher(absoluteFilename, syncObject);
            IList<string> list = mcDatabase.GetIncludeList();
            using (IEnumerator<string> enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string current = enumerator.Current;
                    this.EnableFileWatcher(current, syncObject);
                }
            }
        }

        /// <summary>
        /// Keys are lower-cased, so paths that differ only in case share one watcher. For a known
        /// path, a non-null syncObject replaces the synchronizing object and turns raising back on,
        /// while a null one leaves the watcher unchanged.
        /// </summary>
        private void EnableFileWatcher(string absoluteFileName, ISynchronizeInvoke syncObject)
        {
            lock (this.mLockObject)
            {
                FileSystemWatcher watcher = null;
                if (this.mFileWatcherList.TryGetValue(absoluteFileName.ToLower(), out watcher))
                {
                    if (syncObject != null)
                    {
                        watcher.SynchronizingObject = syncObject;
                        watcher.EnableRaisingEvents = true;
                    }
                }
                else
                {
                    watcher = new FileSystemWatcher();
                    if (syncObject != null)
                    {
                        watcher.SynchronizingObject = syncObject;
                    }
                    // The watcher covers the file's directory with the file name as filter, so
                    // other files in that directory raise no notices here.
                    watcher.Path = Path.GetDirectoryName(absoluteFileName);
                    watcher.Filter = Path.GetFileName(absoluteFileName);
                    watcher.NotifyFilter = (NotifyFilters.LastWrite | NotifyFilters.FileName) | NotifyFilters.DirectoryName;
                    watcher.Changed += new FileSystemEventHandler(this.OnFileChanged);
                    watcher.Deleted += new FileSystemEventHandler(this.OnFileDeleted);
                    watcher.Renamed += new RenamedEventHandler(this.OnFileRenamed);
                    watcher.EnableRaisingEvents = true;
                    this.mFileWatcherList[absoluteFileName.ToLower()] = watcher;
                }
            }
        }

        /// <summary>
        /// Unhooks, stops and disposes every watcher and drops both timers. Afterwards
        /// OnFileChanged and OnFileDeleted return early until InitTimer runs again.
        /// </summary>
        internal void ClearFileWatcher()
        {
            lock (this.mLockObject)
            {
                foreach (FileSystemWatcher watcher in this.mFileWatcherList.Values)
                {
                    watcher.Changed -= new FileSystemEventHandler(this.OnFileChanged);
                    watcher.Deleted -= new FileSystemEventHandler(this.OnFileDeleted);
                    watcher.Renamed -= new RenamedEventHandler(this.OnFileRenamed);
                    watcher.EnableRaisingEvents = false;
                    watcher.Dispose();
                }
                this.mFileWatcherList.Clear();
                if (this.mOnFileChangeTimer != null)
                {
                    this.mOnFileChangeTimer.Elapsed -= new ElapsedEventHandler(this.mOnFileChangeTimer_Elapsed);
                    this.mOnFileChangeTimer = null;
                }
                if (this.mOnFileDeletedTimer != null)
                {
                    this.mOnFileDeletedTimer.TimerElapsed -= new VTimerHelper.TimerElapsedHandler(this.mOnFileDeletedTimer_Elapsed);
                    this.mOnFileDeletedTimer.Dispose();
                    this.mOnFileDeletedTimer = null;
                }
            }
        }

        /// <summary>
        /// Paths not in the list are ignored. The entry is removed before its watcher is disposed.
        /// </summary>
        private void RemoveFileWatcher(string absoluteFileName)
        {
            lock (this.mLockObject)
            {
                FileSystemWatcher watcher = null;
                if (this.mFileWatcherList.TryGetValue(absoluteFileName.ToLower(), out watcher))
                {
                    watcher.Changed -= new FileSystemEventHandler(this.OnFileChanged);
                    watcher.Deleted -= new FileSystemEventHandler(this.OnFileDeleted);
                    watcher.Renamed -= new RenamedEventHandler(this.OnFileRenamed);
                    watcher.EnableRaisingEvents = false;
                    this.mFileWatcherList.Remove(absoluteFileName.ToLower());
                    watcher.Dispose();
                }
            }
        }

        /// <summary>
        /// Moves the watch from the old path to the new one with the shared synchronizing object,
        /// then raises FileRenamed with the new path first and the old one second.
        /// </summary>
        private void OnFileRenamed(object sender, RenamedEventArgs e)
        {
            this.RemoveFileWatcher(e.OldFullPath);
            this.EnableFileWatcher(e.FullPath, VSyncObjectHolder.Instance.SynchronizingObject);
            if (this.FileRenamed != null)
            {
                this.FileRenamed(e.FullPath, e.OldFullPath);
            }
        }

        private void OnFileChanged(object sender, FileSystemEventArgs e)
        {
            lock (this.mLockObject)
            {
                // A null timer means InitTimer has not run or ClearFileWatcher has run, so the
                // notice is dropped.
                if (this.mOnFileChangeTimer == null)
                {
                    return;
                }
                // The timer runs for 500 ms after a reported notice; a notice arriving while the
                // flag is false is dropped until the timer elapses and sets it back to true.
                this.mOnFileChangeTimer.Enabled = true;
                // Example: a save raises two Changed notices 10 ms apart. The first clears the
                // flag and is reported, and the second finds the flag false and is dropped. About
                // 500 ms later the timer sets the flag back.
                if (this.mOnFileChangeTimerElapsed)
                {
                    this.mOnFileChangeTimerElapsed = false;
                    // A write time within 50 ms of the last reported one drops the notice. The
                    // flag stays false, so later notices also wait for the timer.
                    if (!this.HasFileReallyChanged(e.FullPath))
                    {
                        return;
                    }
                    if (this.FileChanged != null)
                    {
                        this.FileChanged(e.FullPath);
                    }
                }
                if (this.mOnFileChangeTimer != null && this.mOnFileChangeTimerElapsed)
                {
                    this.mOnFileChangeTimer.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, since this timer has no synchronizing object, and does not
        /// take the lock. It only reopens reporting for the next change notice.
        /// </summary>
        private void mOnFileChangeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            this.mOnFileChangeTimerElapsed = true;
        }

        /// <summary>
        /// Compares the file's last write time with the stored one in milliseconds. A gap of more
        /// than 50 ms counts as a change and stores the new time. Example: stored 10:00:00.000 and
        /// now 10:00:00.030 gives 30 ms and false, while 10:00:00.080 gives 80 ms and true.
        /// </summary>
        private bool HasFileReallyChanged(string absoluteFileName)
        {
            bool flag = false;
            DateTime lastWriteTime = File.GetLastWriteTime(absoluteFileName);
            TimeSpan span = new TimeSpan(lastWriteTime.Ticks);
            TimeSpan span2 = new TimeSpan(this.mLastChangedFile.Ticks);
            if (Math.Abs(span.TotalMilliseconds - span2.TotalMilliseconds) > 50.0)
            {
                flag = true;
                this.mLastChangedFile = lastWriteTime;
            }
            return flag;
        }

        /// <summary>
        /// Raises FileDeleted at once, then starts the one-second delete timer whose elapse raises
        /// FileDeletedTimerElapsed. Nothing happens when the timers were never made or were already
        /// cleared.
        /// </summary>
        private void OnFileDeleted(object sender, FileSystemEventArgs e)
        {
            lock (this.mLockObject)
            {
                if (this.mOnFileDeletedTimer == null)
                {
                    return;
                }
                if (this.FileDeleted != null)
                {
                    this.FileDeleted(e.FullPath);
                }
                this.mOnFileDeletedTimer.Start();
            }
        }

        /// <summary>
        /// The null check under the lock keeps anything from being raised once ClearFileWatcher has
        /// dropped the timer.
        /// </summary>
        private void mOnFileDeletedTimer_Elapsed()
        {
            lock (this.mLockObject)
            {
                if (this.mOnFileDeletedTimer != null)
                {
                    this.mOnFileDeletedTimer.Stop();
                    if (this.FileDeletedTimerElapsed != null)
                    {
                        this.FileDeletedTimerElapsed();
                    }
                }
            }
        }

        public delegate void FileChangedHandler(string fullPath);

        public delegate void FileDeletedHandler(string fullPath);

        public delegate void FileDeletedTimerHandler();

        public delegate void FileRenamedHandler(string newFullPath, string oldFullPath);
    }
}
