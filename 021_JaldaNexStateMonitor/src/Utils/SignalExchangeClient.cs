/*
 * Singleton that collects symbols from a data exchange: DataProcessingStarting empties the list
 * and each ProcessSymbolicInfo call appends one item, so between drops DroppedSymbols holds the
 * latest drop's symbols in arrival order; control data and raw signal calls are ignored.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using JaldaNex.DataExchange;

namespace JaldaNex.StateMonitor.Utils
{
    /// <summary>
    /// Takes the symbols dropped on the legend from other windows.
    /// </summary>
    internal class SignalExchangeClient : IDataExchangeClient
    {
        private static readonly SignalExchangeClient sInstance = new SignalExchangeClient();
        private readonly List<SymbolSelectionItem> mDroppedSymbols = new List<SymbolSelectionItem>();

        private SignalExchangeClient()
        {
        }

        internal static SignalExchangeClient Instance
        {
            get { return sInstance; }
        }

        /// <summary>
        /// The symbols of the last drop.
        /// </summary>
        internal List<SymbolSelectionItem> DroppedSymbols
        {
            // Returns the live list, not a copy, so the next drop clears what a caller still
            // holds.
            get { return mDroppedSymbols; }
        }

        internal static bool IsValidDropData(IDataObject data)
        {
            // Only list-format data counts as a valid drop.
            return DragAndDrop.ExtractTransferFormat(data) == TransferFormat.LIST;
        }

        public void DataProcessingStarting()
        {
            mDroppedSymbols.Clear();
        }

        public void DataProcessingEnded()
        {
        }

        public void ProcessControlData(object controlData)
        {
        }

        public void ProcessSignalInfo(ISignalInfo signalInfo, object controlData, nint dataValues)
        {
        }

        public void ProcessSymbolicInfo(SymbolSelectionItem symbolicData, object controlData, ISignalInfo signalInfo, nint dataValues)
        {
            // Nulls and duplicates are appended as they come.
            mDroppedSymbols.Add(symbolicData);
        }
    }
}
