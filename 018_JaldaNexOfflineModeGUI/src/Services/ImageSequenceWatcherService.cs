/*
 * Watches image sequences, meaning files in one directory whose names start with a shared pattern,
 * and reports their changes as per-source change states for the base class's update timer. Each
 * source is keyed by its directory and pattern joined with a backslash. Adding a source only
 * records a pending state and starts the timer. Watcher events and explicit retries all funnel
 * into AddChangeToList, which finds the owning source by the longest key that prefixes the event
 * path. Rename events are posted to the captured synchronization context before that lookup.
 */
using System;
using System.IO;
using System.Linq;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Data;
using SendOrPostCallback = System.Threading.SendOrPostCallback;

namespace JaldaNex.OfflineMode.GUI.Services
{
    /// <summary>
    /// Example key: directory "C:\seq" with pattern "img_" gives "C:\seq\img_", and the watcher
    /// filters on "img_*".
    /// </summary>
    internal class ImageSequenceWatcherService : OfflineSourceWatcherServiceBase
    {
        public ImageSequenceWatcherService(int updateInterval = 100) : base(updateInterval)
        {
        }

        /// <summary>
        /// Validates the source and rejects a duplicate key. It then records a change state of
        /// ChangeType.Invalid and enables the update timer. No FileSystemWatcher is created here.
        /// </summary>
        public override void AddOfflineSource(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(nameof(offlineSource));
            }

            if (!(offlineSource is IImageSequenceOfflineSource imageSequence))
            {
                throw new ArgumentException(
                    string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                    nameof(offlineSource));
            }

            if (string.IsNullOrWhiteSpace(imageSequence.DirectoryName))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.InvalidPath, offlineSource),
                    nameof(offlineSource));
            }

            // The duplicate check runs against the watcher keys, so a source that only has a
            // change entry and no watcher yet is not caught here.
            if (mWatcherDict.ContainsKey(string.Join(@"\", imageSequence.DirectoryName, imageSequence.Pattern)))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.SourceAlreadyWatched, offlineSource),
                    nameof(offlineSource));
            }

            // TryAdd leaves an existing entry for the same source instance untouched instead of
            // throwing.
            mChangeDict.TryAdd(imageSequence, new ChangeState(DateTime.Now, ChangeType.Invalid, true));
            mUpdateTimer.Enabled = true;
        }

        public override void RemoveOfflineSource(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(nameof(offlineSource));
            }

            if (!(offlineSource is IImageSequenceOfflineSource imageSequence))
            {
                throw new ArgumentException(
                    string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                    nameof(offlineSource));
            }

            string actualDirectoryName = imageSequence.DirectoryName;
            if (string.IsNullOrWhiteSpace(actualDirectoryName))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.InvalidPath, offlineSource),
                    nameof(offlineSource));
            }
            // This must rebuild exactly the key format used when the watcher was stored, or the
            // watcher will not be found.
            string sequencePath = string.Join(@"\", actualDirectoryName, imageSequence.Pattern);
            RemoveOfflineSourceWatcher(offlineSource, sequencePath);
        }

        /// <summary>
        /// Forces a Changed notification for an already watched sequence. It returns silently when
        /// no watcher exists for the key or the directory is gone.
        /// </summary>
        public override void RetryOfflineSourceAccess(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(nameof(offlineSource));
            }

            if (!(offlineSource is IImageSequenceOfflineSource imageSequence))
            {
                throw new ArgumentException(
                    string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                    nameof(offlineSource));
            }

            string foundWatcherKey = string.Join(@"\", imageSequence.DirectoryName, imageSequence.Pattern);
            if (!mWatcherDict.ContainsKey(foundWatcherKey))
            {
                return;
            }

            string dirName = imageSequence.DirectoryName;
            if (!Directory.Exists(dirName))
            {
                return;
            }
            
            // The key is passed as the path; it prefixes itself, so the lookup in AddChangeToList
            // resolves back to this source.
            AddChangeToList(foundWatcherKey, WatcherChangeTypes.Changed);
        }

        /// <summary>
        /// Returns false, without storing anything, when the directory is missing or the
        /// FileSystemWatcher constructor rejects the path. Returns true once a watcher is stored
        /// and raising events.
        /// </summary>
        protected override bool CreateFileSystemWatcher(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(nameof(offlineSource));
            }

            if (!(offlineSource is IImageSequenceOfflineSource imageSequence))
            {
                throw new ArgumentException(
                    string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                    nameof(offlineSource));
            }
            
            FileSystemWatcher watcher;
            string dirName = imageSequence.DirectoryName;
            try
            {
                if (!Directory.Exists(dirName))
                {
                    return false;
                }

                watcher = new FileSystemWatcher(dirName, String.Format("{0}*", imageSequence.Pattern));
            }
            catch (ArgumentException)
            {
                // directory contains invalid characters, catch this exception seperately and don't add the source
                // nevertheless, no file system watcher can be created
                return false;
            }
            // The watcher is stored before events are enabled, so any event it raises can already
            // be matched to this source.
            mWatcherDict.Add(string.Join(@"\", dirName, imageSequence.Pattern), new Tuple<IOfflineSource, FileSystemWatcher>(offlineSource, watcher));

            watcher.Created += FileSystemWatcher_FileChanged;
            watcher.Changed += FileSystemWatcher_FileChanged;
            watcher.Deleted += FileSystemWatcher_FileChanged;
            watcher.Renamed += FileSystemWatcher_FileRenamed;
            watcher.NotifyFilter = NotifyFilters.FileName
                                   | NotifyFilters.DirectoryName
                                   | NotifyFilters.LastWrite
                                   | NotifyFilters.LastAccess;
            // Enabled last, after the handlers and NotifyFilter are set.
            watcher.EnableRaisingEvents = true;
            return true;
        }

        /// <summary>
        /// For a sequence, read access is judged only by whether the directory exists; no file is
        /// opened.
        /// </summary>
        protected override bool TryOpenSourceReadOnly(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(nameof(offlineSource));
            }

            if (!(offlineSource is IImageSequenceOfflineSource imageSequence))
            {
                throw new ArgumentException(
                    string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                    nameof(offlineSource));
            }

            return Directory.Exists(imageSequence.DirectoryName);
        }

        /// <inheritdoc />
        protected override void AddChangeToList(string path, WatcherChangeTypes changes)
        {
            IOfflineSource foundSource = null;
            // Converted before the disposal check. The mapping comes from the base class's
            // GetChangeType.
            ChangeType type = GetChangeType(changes);

            if (mIsDisposed)
            {    // return early if service was disposed already
                return;
            }

            // lookup watcher from path and fetch offline source instance
            string foundWatcherKey = mWatcherDict.Keys.Where(path.StartsWith).OrderByDescending(k => k.Length).FirstOrDefault();
            if (foundWatcherKey != null)
            {
                foundSource = mWatcherDict[foundWatcherKey].Item1;
            }

            if (foundSource == null)
            {
                return;
            }

            var newChangeState = new ChangeState(DateTime.Now, type, true);

            // An existing state is updated in place, keeping its third constructor value. Only a
            // newly added state gets true there.
            mChangeDict.AddOrUpdate(foundSource, newChangeState, (filePath, oldChangeState) =>
            {
                oldChangeState.ChangeTime = newChangeState.ChangeTime;
                oldChangeState.ChangeType = newChangeState.ChangeType;
                return oldChangeState;
            });

            // enable timer if service was not disposed so far
            if (!mIsDisposed)
            {
                mUpdateTimer.Enabled = true;
            }
        }

        /// <inheritdoc />
        protected override void FileSystemWatcher_FileRenamed(object sender, RenamedEventArgs e)
        {
            if (mIsDisposed)
            {    // return early if service was disposed already
                return;
            }
            // The handler body is deferred to the captured context, so the lookups and directory
            // scans run there rather than on the watcher's event thread.
            mCurrentSyncContext.Post(unused =>
            {
                // send one change for the loss of old file name and one for the gain of new file name
                string foundOldWatcherKey = mWatcherDict.Keys.Where(e.OldFullPath.StartsWith).OrderByDescending(k => k.Length).FirstOrDefault();
                if (foundOldWatcherKey != null)
                {
                    string dirName = Path.GetDirectoryName(e.OldFullPath);
                    // GetFileName of the key yields the pattern part, e.g. "img_" from
                    // "C:\seq\img_", which becomes the search mask "img_*".
                    string fileName = Path.GetFileName(foundOldWatcherKey);
                    if (!fileName.EndsWith("*"))
                    {
                        fileName += "*";
                    }

                    WatcherChangeTypes changeType = WatcherChangeTypes.Changed;
                    if (String.IsNullOrWhiteSpace(dirName))
                    {   // empty directory name seen(there might be some bug with specific FSW versions)
                        changeType = WatcherChangeTypes.Deleted;
                    }
                    else if (Directory.GetFiles(dirName, fileName, SearchOption.TopDirectoryOnly).Length == 0)
                    {
                        changeType = WatcherChangeTypes.Deleted;
                    }
                    AddChangeToList(foundOldWatcherKey, changeType);
                }

                string foundWatcherKey = mWatcherDict.Keys.Where(e.FullPath.StartsWith).OrderByDescending(k => k.Length).FirstOrDefault();

                if (foundWatcherKey != null)
                {
                    string dirName = Path.GetDirectoryName(e.FullPath);
                    string fileName = Path.GetFileName(foundWatcherKey);
                    if (!fileName.EndsWith("*"))
                    {
                        fileName += "*";
                    }

                    WatcherChangeTypes changeType = WatcherChangeTypes.Changed;
                    if (String.IsNullOrWhiteSpace(dirName))
                    {   // empty directory name seen(there might be some bug with specific FSW versions)
                        changeType = WatcherChangeTypes.Deleted;
                    }
                    else if (Directory.GetFiles(dirName, fileName, SearchOption.TopDirectoryOnly).Length == 1)
                    {
                        changeType = WatcherChangeTypes.Created;
                    }

                    AddChangeToList(foundWatcherKey, changeType);
                }
            }, null);
        }
    }
}
