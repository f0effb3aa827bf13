// Stand-in for the host's replay helpers (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// Helpers for replaying logging files.
    /// </summary>
    public interface IReplayUtilities
    {
        /// <summary>
        /// The file type the replay uses for the given logging file.
        /// </summary>
        string GetReplayLogfileType(string fileName);
    }
}
