// Host stand-in: a database file of the configuration, named after the file.
using JaldaNex.Database;

namespace HostStart.Lin
{
    /// <summary>
    /// A database file; its name is the file name without extension.
    /// </summary>
    public class HostDatabaseFile : IDatabaseFile
    {
        public HostDatabaseFile(string path)
        {
            Path = System.IO.Path.GetFullPath(path);
            Name = System.IO.Path.GetFileNameWithoutExtension(path);
        }

        public string Name { get; private set; }

        public string Path { get; private set; }

        public System.Collections.Generic.List<JaldaNex.ApplicationChannel> GetApplicationChannels()
        {
            return new System.Collections.Generic.List<JaldaNex.ApplicationChannel>();
        }
    }
}
