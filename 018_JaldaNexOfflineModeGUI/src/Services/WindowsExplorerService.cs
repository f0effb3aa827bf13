/*
 * Opens Windows Explorer either on a directory or on a file's folder with the file selected.
 * Platform exceptions are translated into ArgumentException for bad paths and
 * InvalidOperationException for failures to start Explorer.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Security;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    [ExcludeFromCodeCoverage]
    internal class WindowsExplorerService : IWindowsExplorerService
    {
        /// <summary>
        /// Explorer's /select switch opens the containing folder with the quoted file highlighted;
        /// the quotes keep paths with spaces intact.
        /// </summary>
        private const string ExplorerExeFileName = @"explorer.exe";
        private const string ExplorerShowFilePattern = @"/select,""{0}""";

        public void OpenDirectory(string directory)
        {
            if (directory == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => directory));
            }

            try
            {
                // Whitespace is trimmed before the existence check. Directory.Exists returns false
                // rather than throwing for unusable paths, so those end in the ArgumentException
                // below, which no handler here catches.
                string directoryPath = directory.Trim();
                if (Directory.Exists(directoryPath))
                {
                    // Handing a directory path to Process.Start lets the shell open it in its
                    // default file browser.
                    Process.Start(directoryPath);
                }
                else
                {
                    throw new ArgumentException(string.Format(ExceptionTexts.DirectoryDoesNotExist, directoryPath));
                }
            }
            catch (PathTooLongException e)
            {
                throw new ArgumentException(e.Message);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // These handlers replace the original exception and drop its message.
                throw new InvalidOperationException();
            }
            catch (ObjectDisposedException)
            {
                throw new InvalidOperationException();
            }
            catch (FileNotFoundException)
            {
                throw new InvalidOperationException();
            }
        }

        public void OpenDirectoryAndMarkFile(string filePath)
        {
            if (filePath == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => filePath));
            }

            /* Could combine with the above function,
             * but this way the error cases which we can trigger are naturally handled by DF
             */
            try
            {
                // Relative paths resolve against the process's current directory. An
                // ArgumentException from an empty or malformed path is rethrown unchanged by the
                // first handler.
                var filePathAbsolute = Path.GetFullPath(filePath);
                if (File.Exists(filePathAbsolute))
                {
                    Process.Start(ExplorerExeFileName, string.Format(ExplorerShowFilePattern, filePathAbsolute));
                }
                else
                {
                    throw new InvalidOperationException(
                        string.Format(ExceptionTexts.FileDoesNotExist, filePathAbsolute));
                }
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (SecurityException e)
            {
                throw new InvalidOperationException(e.Message);
            }
            catch (NotSupportedException e)
            {
                throw new ArgumentException(e.Message);
            }
            catch (PathTooLongException e)
            {
                throw new ArgumentException(e.Message);
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                throw new InvalidOperationException(e.Message);
            }
            catch (FileNotFoundException e)
            {
                throw new InvalidOperationException(e.Message);
            }
        }
    }
}
