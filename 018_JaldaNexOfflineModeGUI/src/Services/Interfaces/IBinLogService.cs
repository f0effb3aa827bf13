/*
 * Opens a file as a FileHandle, then uses that handle to query simple statistics and a sequence of
 * extended metadata strings.
 */
using System.Collections.Generic;
using JaldaNex.OfflineMode.GUI.Services.Data;

namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    interface IBinLogService
    {
        /// <summary>
        /// The server argument is optional and defaults to null.
        /// </summary>
        FileHandle OpenFile(string fileName, BinLogFileAccessRights desiredAccess, string server = null);

        bool GetFileStatistics(FileHandle file, BinLogSimpleMetadata statistics);

        IEnumerable<string> GetExtendedMetadata(FileHandle file);
    }
}
