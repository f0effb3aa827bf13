// Host stand-in: the folders the host remembers per file extension for the file dialogs, and the folders it offers as
// shortcuts (Vector.Common.Forms.IFileSelectionService); kept in memory, one table per scope.
using System;
using System.Collections.Generic;
using Vector.Common.Forms;

namespace HostStart
{
    /// <summary>
    /// Remembers a folder per extension, separately for the configuration and the global scope.
    /// </summary>
    public class FileSelectionService : IFileSelectionService
    {
        private readonly Dictionary<string, string> mConfigurationDirectories = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> mGlobalDirectories = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The folders offered as shortcuts in the file dialogs.
        /// </summary>
        public List<string> CustomDirectories { get; } = new List<string>();

        public void GetDirectoryByExtension(string ext, bool configurationScope, out string directory)
        {
            (configurationScope ? mConfigurationDirectories : mGlobalDirectories).TryGetValue(ext ?? string.Empty, out directory);
            directory = directory ?? string.Empty;
        }

        public void SetDirectoryForExtension(string ext, bool configurationScope, string directory)
        {
            (configurationScope ? mConfigurationDirectories : mGlobalDirectories)[ext ?? string.Empty] = directory;
        }

        public void GetCustomDirectories(IList<string> directories)
        {
            foreach (string directory in CustomDirectories)
            {
                directories.Add(directory);
            }
        }
    }
}
