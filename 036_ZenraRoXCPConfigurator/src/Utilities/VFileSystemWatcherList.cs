/*
 * Gives a named dictionary from strings to FileSystemWatcher; VFileWatcher keys it by lower-cased
 * path.
 */
namespace ZenraRo.XCPConfigurator.Utilities
{
    using System.Collections.Generic;
    using System.IO;

    internal class VFileSystemWatcherList : Dictionary<string, FileSystemWatcher>
    {
    }
}
