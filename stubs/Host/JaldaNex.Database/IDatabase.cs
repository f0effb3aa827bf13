// Stand-in for the host's database access (namespace JaldaNex.Database).
using System.Collections.Generic;

namespace JaldaNex.Database
{
    /// <summary>
    /// The databases assigned in the host's configuration.
    /// </summary>
    public interface IDatabase
    {
        /// <summary>
        /// Raised when a database was added, removed or reloaded.
        /// </summary>
        event DatabaseChangedEventHandler DatabaseChanged;

        /// <summary>
        /// The database files of the configuration.
        /// </summary>
        IList<IDatabaseFile> GetDatabaseFiles();
    }
}
