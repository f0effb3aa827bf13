// Stand-in for the host's log file parser callback (namespace JaldaNex.SignalGenerators): receives what an extractor finds.
using System.Collections.Generic;

namespace JaldaNex.SignalGenerators
{
    /// <summary>
    /// Receives the generators a signal extractor finds and its progress.
    /// </summary>
    public interface ILogFileParser
    {
        void AddFoundReplays(IList<ISignalGenerator> sgList, int progress);

        void UpdateProgress(int progress, bool finished);

        void DatabaseChanged();

        int FirstParsedChannel { set; }

        bool MultipleChannelsFound { set; }
    }
}
