// Host stand-in for part 018: a log file the host replays.
using JaldaNex.OfflineMode;

namespace HostStart.Offline018
{
    public class LogFileSource018 : OfflineSource018, ILogFileOfflineSource
    {
        public LogFileSource018(string fileName, string id)
            : base(fileName, id)
        {
        }

        protected override OfflineSource018 CreateClone()
        {
            return new LogFileSource018(FileName, Id);
        }
    }
}
