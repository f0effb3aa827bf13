// Stand-in for the host's database file entry (namespace JaldaNex.Database).
namespace JaldaNex.Database
{
    /// <summary>
    /// A database file of the configuration.
    /// </summary>
    public interface IDatabaseFile
    {
        /// <summary>
        /// The database's name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The file's path.
        /// </summary>
        string Path { get; }

        /// <summary>
        /// The application channels the database is assigned to.
        /// </summary>
        System.Collections.Generic.List<JaldaNex.ApplicationChannel> GetApplicationChannels();
    }
}
