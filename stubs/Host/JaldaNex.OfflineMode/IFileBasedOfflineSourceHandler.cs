// Stand-in for the host's handler that makes offline sources from file paths.
using System.Collections.Generic;

namespace JaldaNex.OfflineMode
{
    public interface IFileBasedOfflineSourceHandler : IOfflineSourceHandler
    {
        IEnumerable<IFileFormatDescription> SupportedFormats { get; }

        IOfflineSource CreateOfflineSource(string fileName, string id);
    }
}
