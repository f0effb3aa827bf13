/*
 * Watches single log files, each keyed by its full file name, and turns their changes into
 * per-source change states through the file-based base class. Adding a source only validates it,
 * records a pending state and enables the update timer. Creating a watcher and testing read access
 * are handed to base helpers that take the file name.
 */
using System;
using System.IO;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Data;
using WatcherChangeTypes = System.IO.WatcherChangeTypes;

namespace JaldaNex.OfflineMode.GUI.Services
{
    internal class LogFileWatcherService : FileBasedOfflineSourceWatcherService
    {
        public LogFileWatcherService(int updateInterval = 100) : base(updateInterval)
        {
        }

        /// <inheritdoc />
        public override void AddOfflineSource(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(nameof(offlineSource));
            }

            if (!(offlineSource is ILogFileOfflineSource logFileSource))
            {
                throw new ArgumentException(
                    string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                    nameof(offlineSource));
            }

            string filePath = logFileSource.FileName;

            if (string.IsNullOrWhiteSpace(filePath))
            {
                // The message uses the display name here, while the other messages format the
                // source object itself.
                throw new ArgumentException(string.Format(ExceptionTexts.InvalidPath, offlineSource.DisplayName),
                    nameof(offlineSource));
            }

            if (mWatcherDict.ContainsKey(filePath))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.SourceAlreadyWatched, offlineSource),
                    nameof(offlineSource));
            }
            mChangeDict.TryAdd(logFileSource, new ChangeState(DateTime.Now, ChangeType.Invalid, true));
            mUpdateTimer.Enabled = true;
        }

        /// <inheritdoc />
        public override void RemoveOfflineSource(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(nameof(offlineSource));
            }

            if (!(offlineSource is ILogFileOfflineSource logFileSource))
            {
                throw new ArgumentException(
                    string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                    nameof(offlineSource));
            }

            string filePath = logFileSource.FileName;

            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.InvalidPath, offlineSource), nameof(offlineSource));
            }
            // The file name is the same key under which the watcher is looked up, so it is passed
            // unchanged.
            RemoveOfflineSourceWatcher(offlineSource, filePath);
        }

        /// <inheritdoc />
        public override void RetryOfflineSourceAccess(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(nameof(offlineSource));
            }

            if (!(offlineSource is ILogFileOfflineSource logFileSource))
            {
                throw new ArgumentException(
                    string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                    nameof(offlineSource));
            }

            // Returns silently if the file has no watcher or no longer exists. Otherwise it
            // injects a Changed event for that path.
            if (!mWatcherDict.ContainsKey(logFileSource.FileName))
            {
                return;
            }

            if (!File.Exists(logFileSource.FileName))
            {
                return;
            }
            
            AddChangeToList(logFileSource.FileName, WatcherChangeTypes.Changed);
        }

        /// <inheritdoc />
        protected override bool CreateFileSystemWatcher(IOfflineSource offlineSource)
        {
            // A non-log source yields false rather than an exception, unlike the public methods.
            if (!(offlineSource is ILogFileOfflineSource logFileSource))
            {
                return false;
            }

            return CreateFileSystemWatcher(offlineSource, logFileSource.FileName);
        }

        /// <inheritdoc />
        protected override bool TryOpenSourceReadOnly(IOfflineSource offlineSource)
        {
            // The type test is against IFileBasedOfflineSource, and any other source is reported
            // as readable without a check.
            if (!(offlineSource is IFileBasedOfflineSource fileSource))
            {
                return true;
            }
            return TryOpenFileReadOnly(fileSource.FileName);
        }
    }
}
