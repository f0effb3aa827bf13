// Host stand-in: the configuration's databases, LIN description files in channel order.
using System.Collections.Generic;
using JaldaNex.Database;

namespace HostStart.Lin
{
    /// <summary>
    /// The database files of the configuration.
    /// </summary>
    public class HostDatabase : IDatabase
    {
        private readonly List<IDatabaseFile> mFiles = new List<IDatabaseFile>();

        public HostDatabase(IEnumerable<string> paths)
        {
            foreach (string path in paths)
            {
                mFiles.Add(new HostDatabaseFile(path));
            }
        }

        public event DatabaseChangedEventHandler DatabaseChanged;

        public IList<IDatabaseFile> GetDatabaseFiles()
        {
            return new List<IDatabaseFile>(mFiles);
        }

        /// <summary>
        /// Tells the blocks that the databases were changed.
        /// </summary>
        public void RaiseDatabaseChanged()
        {
            if (DatabaseChanged != null)
                DatabaseChanged();
        }
    }
}
