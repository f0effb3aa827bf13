using System;
using System.Collections.Generic;
using JaldaNex.DataExchange;

namespace JaldaNex.MappingDialog.Helpers
{
    /// <summary>
    /// Data exchange client of the mapping dialog: collects the symbols of a drop or paste.
    /// </summary>
    internal class DataExchangeClient : IDataExchangeClient
    {
        private readonly List<SymbolSelectionItem> mDroppedSymbols = new List<SymbolSelectionItem>();

        /// <summary>
        /// The symbols of the last drop or paste, in their order.
        /// </summary>
        public IList<SymbolSelectionItem> DroppedSymbols
        {
            get { return mDroppedSymbols; }
        }

        /// <summary>
        /// Symbol lists are the only format the dialog takes.
        /// </summary>
        public static bool IsSupportedDropFormat(int format)
        {
            return format == TransferFormat.LIST;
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

        public void ProcessSignalInfo(ISignalInfo signalInfo, object controlData, IntPtr dataValues)
        {
        }

        public void ProcessSymbolicInfo(SymbolSelectionItem symbolicData, object controlData, ISignalInfo signalInfo, IntPtr dataValues)
        {
            if (symbolicData != null)
            {
                mDroppedSymbols.Add(symbolicData);
            }
        }
    }
}
