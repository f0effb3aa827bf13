using JaldaNex.Miscellaneous.InteractiveGenerator;
using JaldaNex.SignalGenerators;

namespace JaldaNex.A429.IG.Util
{
    /// <summary>
    /// Builds signal extractors that replay signal values from a log file, using the parser set on
    /// LogFileParser for the given channel and generator.
    /// </summary>
    internal interface ISignalExtractorLogFileServices
    {
        #region Public methods

        /// <summary>
        /// Create a signal extractor
        /// </summary>
        /// <param name="sigId"></param>
        /// <param name="filePath"></param>
        /// <param name="channel"></param>
        /// <param name="generator"></param>
        /// <returns>The signal extractor</returns>
        ISignalExtractor CreateSignalExtractor(ISignalIdentifier sigId, string filePath, ApplicationChannel channel, ISignalGenerator generator);

        /// <summary>
        /// Get or set the log file parser
        /// </summary>
        ILogFileParser LogFileParser { get; set; }
        
        /// <summary>
        /// Set the log file path
        /// </summary>
        /// <param name="managedGenerator"></param>
        void SetLogFilePath(ISignalGenerator managedGenerator);
        
        #endregion
    }
}
