using System.Collections.Generic;

namespace Vector.Common.Forms
{
    /// <summary>
    /// The file dialogs' access to the folders the application remembers per file extension, through the host's
    /// IFileSelectionService. Without the service nothing is remembered.
    /// </summary>
    internal static class ApplicationAccess
    {
        private static IFileSelectionService FileSelectionService =>
            ApplicationSeed.ApplicationAccess.GetService(typeof(IFileSelectionService)) as IFileSelectionService;

        /// <summary>
        /// The folders the application offers as shortcuts in file dialogs.
        /// </summary>
        public static IList<string> Directories
        {
            get
            {
                var directories = new List<string>();
                FileSelectionService?.GetCustomDirectories(directories);
                return directories;
            }
        }

        /// <summary>
        /// The folder last used for the extension (without period), or an empty string.
        /// </summary>
        public static string GetPathByExtension(string extension, bool configurationScope)
        {
            string directory = null;
            FileSelectionService?.GetDirectoryByExtension(extension, configurationScope, out directory);
            return directory ?? string.Empty;
        }

        /// <summary>
        /// Remembers the folder for the extension (without period).
        /// </summary>
        public static void SetPathByExtension(string extension, bool configurationScope, string directory)
        {
            FileSelectionService?.SetDirectoryForExtension(extension, configurationScope, directory);
        }
    }
}
