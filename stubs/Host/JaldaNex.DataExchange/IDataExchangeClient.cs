// Stand-in for the host's data exchange receiver (namespace JaldaNex.DataExchange): takes the items of a drop.
using JaldaNex;

namespace JaldaNex.DataExchange
{
    /// <summary>
    /// Receives the items of a drop or paste, one call per item between Starting and Ended.
    /// </summary>
    public interface IDataExchangeClient
    {
        void DataProcessingStarting();

        void DataProcessingEnded();

        void ProcessControlData(object controlData);

        void ProcessSignalInfo(ISignalInfo signalInfo, object controlData, nint dataValues);

        void ProcessSymbolicInfo(SymbolSelectionItem symbolicData, object controlData, ISignalInfo signalInfo, nint dataValues);
    }
}
