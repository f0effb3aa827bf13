// Host stand-in for part 018: the host's handler of file-based offline sources: the formats it replays (ASC, BLF, MF4
// logs; videos) and the sources it makes from file paths (a video for a video extension, else a log file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JaldaNex.OfflineMode;

namespace HostStart.Offline018
{
    public class FileSourceHandler018 : IFileBasedOfflineSourceHandler
    {
        public static readonly FileFormat018 Video = new FileFormat018("Video files", "avi", "mp4");

        private readonly List<IFileFormatDescription> mFormats = new List<IFileFormatDescription>
        {
            new FileFormat018("ASCII logging files", "asc"),
            new FileFormat018("Binary logging files", "blf"),
            new FileFormat018("MDF4 logging files", "mf4"),
            Video
        };

        public IEnumerable<Type> OfflineSourceTypes
        {
            get { return new[] { typeof(ILogFileOfflineSource), typeof(IVideoOfflineSource) }; }
        }

        public IEnumerable<IFileFormatDescription> SupportedFormats
        {
            get { return mFormats.ToArray(); }
        }

        public bool IsSupported(string fileName)
        {
            string extension = Path.GetExtension(fileName).TrimStart('.').ToLowerInvariant();
            return mFormats.Any(format => format.Extensions.Contains(extension));
        }

        public IOfflineSource CreateOfflineSource(string fileName, string id)
        {
            if (!IsSupported(fileName))
            {
                return null;
            }

            string extension = Path.GetExtension(fileName).TrimStart('.').ToLowerInvariant();
            return Video.Extensions.Contains(extension) ? (IOfflineSource)new VideoSource018(fileName, id) : new LogFileSource018(fileName, id);
        }
    }
}
