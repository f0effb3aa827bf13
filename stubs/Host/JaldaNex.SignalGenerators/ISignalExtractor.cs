// Stand-in for the host's log file signal extractor (namespace JaldaNex.SignalGenerators): scans a log file for signals.
namespace JaldaNex.SignalGenerators
{
    /// <summary>
    /// Scans a log file for the signals it holds.
    /// </summary>
    public interface ISignalExtractor
    {
        void Start();

        void Pause();

        void Continue();
    }
}
