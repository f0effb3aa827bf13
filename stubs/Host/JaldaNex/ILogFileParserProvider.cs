// Stand-in for the host's log file parser provider interface (namespace JaldaNex): a component that hands the host its log file parser.
namespace JaldaNex
{
    /// <summary>
    /// A component with a log file parser for the host's signal extractors.
    /// </summary>
    public interface ILogFileParserProvider
    {
        JaldaNex.SignalGenerators.ILogFileParser LogFileParser { get; }
    }
}
