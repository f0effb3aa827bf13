// Stand-in for the host's description of a file format it replays.
using System.Collections.Generic;

namespace JaldaNex.OfflineMode
{
    public interface IFileFormatDescription
    {
        string Description { get; }

        IEnumerable<string> Extensions { get; }
    }
}
