// Host stand-in: the host's replay helpers; the type of a replay log file is its extension.
using JaldaNex;

namespace HostStart.VisualSequencer022
{
    public class ReplayUtilities : IReplayUtilities
    {
        public string GetReplayLogfileType(string fileName)
        {
            return System.IO.Path.GetExtension(fileName ?? string.Empty).TrimStart('.').ToUpperInvariant();
        }
    }
}
