// Stand-in for the host's offline source read from a log file (ASC, BLF, MF4).
namespace JaldaNex.OfflineMode
{
    public interface ILogFileOfflineSource : IFileBasedOfflineSource
    {
    }
}
