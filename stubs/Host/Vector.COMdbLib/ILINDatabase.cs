// Stand-in for the database library's database object (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// The database a network comes from.
    /// </summary>
    public interface ILINDatabase
    {
        /// <summary>
        /// The full path of the database file.
        /// </summary>
        string DatabaseFile { get; }
    }
}
