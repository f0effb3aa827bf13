/*
 * Watches video offline sources together with a companion sync file whose path is derived from
 * each video's path, building on FileBasedOfflineSourceWatcherService. Add, remove and retry first
 * check that the source is an IVideoOfflineSource, then act on both the video path and the sync
 * path. Watcher creation and the read-only access test also cover both paths. The change and
 * rename handlers post their work to mCurrentSyncContext and report a sync-file event as a change
 * only while the matching .avi file exists. Every other event goes to the base class.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Data;

namespace JaldaNex.OfflineMode.GUI.Services
{
    [ExcludeFromCodeCoverage]
    internal class VideoFileWatcherService : FileBasedOfflineSourceWatcherService
    {
        /// <summary>
        /// updateInterval is passed straight to the base constructor and defaults to 100.
        /// </summary>
        public VideoFileWatcherService(int updateInterval = 100) : base(updateInterval)
        {
        }

        public override void AddOfflineSource(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }
            var fileBasedOfflineSource = offlineSource as IVideoOfflineSource;
            if (fileBasedOfflineSource == null)
            {
                throw new ArgumentException(string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                                            GeneralUtil.GetMemberName(() => offlineSource));
            }

            var fileName = fileBasedOfflineSource.FileName;

            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.InvalidPath, offlineSource.DisplayName),
                                            GeneralUtil.GetMemberName(() => offlineSource));
            }

            // Both paths are checked, so a source is rejected if either its video file or its sync
            // file is already in mWatcherDict.
            var syncFilePath = GetSyncFilePath(fileBasedOfflineSource);
            if (mWatcherDict.ContainsKey(fileBasedOfflineSource.FileName) || mWatcherDict.ContainsKey(syncFilePath))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.SourceAlreadyWatched, offlineSource),
                                            GeneralUtil.GetMemberName(() => offlineSource));
            }
			
            // No watcher is created here. The source is recorded with the current time,
            // ChangeType.Invalid and true, and the update timer is enabled. If the source is
            // already a key, TryAdd keeps the existing entry and does not throw.
            mChangeDict.TryAdd(fileBasedOfflineSource, new ChangeState(DateTime.Now, ChangeType.Invalid, true));
            mUpdateTimer.Enabled = true;
        }

        public override void RemoveOfflineSource(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }
            var fileBasedOfflineSource = offlineSource as IVideoOfflineSource;
            if (fileBasedOfflineSource == null)
            {
                throw new ArgumentException(string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                                            GeneralUtil.GetMemberName(() => offlineSource));
            }

            var fileName = fileBasedOfflineSource.FileName;
            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.InvalidPath, offlineSource),
                                            GeneralUtil.GetMemberName(() => offlineSource));
            }

            // Both watchers are removed, the video file's first and then the sync file's.
            RemoveOfflineSourceWatcher(offlineSource, fileName);
            RemoveOfflineSourceWatcher(offlineSource, GetSyncFilePath(fileBasedOfflineSource));
        }

        public override void RetryOfflineSourceAccess(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }
            var fileBasedOfflineSource = offlineSource as IVideoOfflineSource;
            if (fileBasedOfflineSource == null)
            {
                throw new ArgumentException(string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                                            GeneralUtil.GetMemberName(() => offlineSource));
            }

            // Each path is queued only if it is watched and currently exists, so a missing sync
            // file is skipped without error.
            AddFileToChangeList(fileBasedOfflineSource.FileName);
            AddFileToChangeList(GetSyncFilePath(fileBasedOfflineSource));
        }

        /// <summary>
        /// Returns false for non-video sources. Otherwise the result reflects only the video file's
        /// watcher; the outcome for the sync file's watcher is ignored.
        /// </summary>
        protected override bool CreateFileSystemWatcher(IOfflineSource offlineSource)
        {
            var fileBasedOfflineSource = offlineSource as IVideoOfflineSource;
            if (fileBasedOfflineSource == null)
            {
                return false;
            }

            var fileName = fileBasedOfflineSource.FileName;

            var result = CreateFileSystemWatcher(offlineSource, fileName);
            CreateFileSystemWatcher(offlineSource, GetSyncFilePath(fileBasedOfflineSource));

            return result;
        }

        private void AddFileToChangeList(string filePath)
        {
            if (!mWatcherDict.ContainsKey(filePath))
            {
                return;
            }
            if (!File.Exists(filePath))
            {
                return;
            }
            AddChangeToList(filePath, WatcherChangeTypes.Changed);
        }

        /// <summary>
        /// Sources that are not file-based count as accessible. The video file must open read-only.
        /// The sync file is optional: its absence passes, but an existing sync file that cannot be
        /// opened makes the result false.
        /// </summary>
        protected override bool TryOpenSourceReadOnly(IOfflineSource offlineSource)
        {
            var fileBasedOfflineSource = offlineSource as IFileBasedOfflineSource;
            if (fileBasedOfflineSource == null)
            {
                return true;
            }

            var result = TryOpenFileReadOnly(fileBasedOfflineSource.FileName);
            var syncFilePath = GetSyncFilePath(fileBasedOfflineSource);
            result &= !File.Exists(syncFilePath) || TryOpenFileReadOnly(syncFilePath);

            return result;
        }

        /// <summary>
        /// Keeps the video's directory and base name and swaps the extension. For example,
        /// C:\videos\run1.avi becomes C:\videos\run1 followed by Texts.VideoSyncExtension.
        /// </summary>
        private static string GetSyncFilePath(IFileBasedOfflineSource fileBasedOfflineSource)
        {
            return string.Format(@"{0}\{1}{2}", Path.GetDirectoryName(fileBasedOfflineSource.FileName),
                                 Path.GetFileNameWithoutExtension(fileBasedOfflineSource.FileName), Texts.VideoSyncExtension);
        }

        protected override void FileSystemWatcher_FileRenamed(object sender, RenamedEventArgs e)
        {
            // Marshals the watcher event onto the captured synchronization context. mIsDisposed is
            // checked again inside the callback because disposal can happen between posting and
            // running.
            mCurrentSyncContext.Post(_ =>
                {
                    if (mIsDisposed)
                    {
                        return;
                    }
                    // The old path is tested first, to catch a sync file renamed away, and then
                    // the new path, for a file renamed to the sync name. Either case is reported
                    // as Changed on that sync path.
                    if (mWatcherDict.ContainsKey(e.OldFullPath) && e.OldFullPath.EndsWith(Texts.VideoSyncExtension))
                    {
                        if (!File.Exists(e.OldFullPath.Replace(Texts.VideoSyncExtension, ".avi")))
                        {
                            return;
                        }
                        AddChangeToList(e.OldFullPath, WatcherChangeTypes.Changed);
                    }
                    else if (mWatcherDict.ContainsKey(e.FullPath) && e.FullPath.EndsWith(Texts.VideoSyncExtension))
                    {
                        if (!File.Exists(e.FullPath.Replace(Texts.VideoSyncExtension, ".avi")))
                        {
                            return;
                        }
                        AddChangeToList(e.FullPath, WatcherChangeTypes.Changed);
                    }
                    else
                    {
                        base.FileSystemWatcher_FileRenamed(sender, e);
                    }
                }, null);
        }

        protected override void FileSystemWatcher_FileChanged(object sender, FileSystemEventArgs e)
        {
            mCurrentSyncContext.Post(_ =>
                {
                    if (mIsDisposed)
                    {
                        return;
                    }
                    // A change to a watched sync file is dropped when the .avi beside it is gone;
                    // any other path goes to the base handler.
                    if (mWatcherDict.ContainsKey(e.FullPath) && e.FullPath.EndsWith(Texts.VideoSyncExtension))
                    {
                        if (!File.Exists(e.FullPath.Replace(Texts.VideoSyncExtension, ".avi")))
                        {
                            return;
                        }
                        AddChangeToList(e.FullPath, WatcherChangeTypes.Changed);
                    }
                    else
                    {
                        base.FileSystemWatcher_FileChanged(sender, e);
                    }
                }, null);
        }
    }
}
