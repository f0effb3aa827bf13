/*
 * Watches file-based offline sources by giving each file path its own FileSystemWatcher, stored in
 * the base class's path-keyed dictionary so that create, change, delete and rename events feed its
 * shared change log. A second helper reports whether an existing file can be opened for reading
 * with no sharing allowed, and treats a missing file as success.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using JaldaNex.OfflineMode.GUI.Helpers.Win32;

namespace JaldaNex.OfflineMode.GUI.Services
{
    internal abstract class FileBasedOfflineSourceWatcherService : OfflineSourceWatcherServiceBase
    {
        protected FileBasedOfflineSourceWatcherService(int updateInterval = 100)
            : base(updateInterval)
        {
        }

        /// <summary>
        /// Returns false without registering when the directory is missing or the path can't be
        /// split. Otherwise the watcher is stored under filePath, and mWatcherDict.Add throws if
        /// that path is already registered.
        /// </summary>
        protected bool CreateFileSystemWatcher(IOfflineSource offlineSource, string filePath)
        {
            FileSystemWatcher fileWatcher;

            try
            {
                string directoryName = Path.GetDirectoryName(filePath);

                if (Directory.Exists(directoryName))
                {
                    // The filter is the bare file name, so a watcher on C:\data\a.log reports
                    // events only for a.log.
                    fileWatcher = new FileSystemWatcher(directoryName, Path.GetFileName(filePath));
                }
                else
                {
                    return false;
                }
            }
            catch (ArgumentException)
            {
                // Offline source string is not a file, like the message log offline source
                return false;
            }

            // Add entry to watcher dictionary
            mWatcherDict.Add(filePath, new Tuple<IOfflineSource, FileSystemWatcher>(offlineSource, fileWatcher));

            // Create, change and delete share one handler that passes the event's own change type
            // on; renames need the old and new path, so they use a separate handler.
            fileWatcher.Created += FileSystemWatcher_FileChanged;
            fileWatcher.Changed += FileSystemWatcher_FileChanged;
            fileWatcher.Deleted += FileSystemWatcher_FileChanged;
            fileWatcher.Renamed += FileSystemWatcher_FileRenamed;
            // Reading the file for its metadata is no change of it (an access filter reports every read here).
            fileWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;
            // Raising is enabled only after the handlers and filter are set.
            fileWatcher.EnableRaisingEvents = true;

            return true;
        }

        protected static bool TryOpenFileReadOnly(string filePath)
        {
            if (!File.Exists(filePath))
            {
                // A missing file counts as openable, so the caller doesn't keep waiting on it.
                return true;
            }

            try
            {
                // Share mode 0 requests exclusive access, so the handle is invalid while another
                // process holds the file open.
                using (SafeHandle hFile = NativeFileHelper.CreateFile(filePath, NativeFileHelper.GENERIC_READ, 0, IntPtr.Zero,
                                                                      NativeFileHelper.OPEN_EXISTING, 0,
                                                                      IntPtr.Zero))
                {
                    return !hFile.IsInvalid;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
