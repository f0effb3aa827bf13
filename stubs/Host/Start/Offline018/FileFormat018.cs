// Host stand-in for part 018: a file format the host replays (description and extensions).
using System.Collections.Generic;
using JaldaNex.OfflineMode;

namespace HostStart.Offline018
{
    public class FileFormat018 : IFileFormatDescription
    {
        public FileFormat018(string description, params string[] extensions)
        {
            Description = description;
            Extensions = extensions;
        }

        public string Description { get; }

        public IEnumerable<string> Extensions { get; }
    }
}
