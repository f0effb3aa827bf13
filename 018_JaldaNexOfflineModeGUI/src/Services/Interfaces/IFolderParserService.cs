/*
 * Turns a directory path into a sequence of the offline sources found there.
 */
using System.Collections.Generic;

namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface IFolderParserService
    {
        IEnumerable<IOfflineSource> GetOfflineSourcesFromDirectory(string directory);
    }
}
