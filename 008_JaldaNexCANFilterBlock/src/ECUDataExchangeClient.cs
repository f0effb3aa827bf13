using System;
using System.Collections.Generic;
using JaldaNex;
using JaldaNex.DataExchange;

namespace JaldaNex.CAN.FilterBlock
{
    // This class keep the data exchanged with the editor
    internal class ECUDataExchangeInfo
    {
        /// <summary>
        /// Wraps one dropped symbol from the symbol database.
        /// </summary>
        private SymbolSelectionItem mSymbolSelectionItem;

        public SymbolSelectionItem Item
        {
            get { return mSymbolSelectionItem; }
        }

        /// <summary>
        /// ECUDataExchangeItem constructor.
        /// </summary>
        /// <param name="symbolicData">symbolicData.</param>
        public ECUDataExchangeInfo(SymbolSelectionItem symbolicData)
        {
            // Set member variable.
            mSymbolSelectionItem = symbolicData;
        }
    }

    // dataExchange client
    // used to store symbol information during drag and drop.
    // this client only handles ECU type symbols.
    internal class ECUDataExchangeClient : IDataExchangeClient
    {
        /// <summary>
        /// Filled while a drop is processed and emptied when the next one starts, so it holds only
        /// the last drop's ECUs.
        /// </summary>
        List<ECUDataExchangeInfo> mDropedSymbols = new List<ECUDataExchangeInfo>();
        internal System.Collections.Generic.IList<ECUDataExchangeInfo> DropedSymbols
        {
            get { return mDropedSymbols; }
        }

        // dataExchange clients method
        public void DataProcessingEnded()
        {
        }

        // dataExchange clients method
        public void DataProcessingStarting()
        {
            // Drops old results so that each drop begins with an empty list.
            mDropedSymbols.Clear();
        }

        // dataExchange clients method
        public void ProcessControlData(object controlData)
        {           
        }

        // dataExchange clients method
        public void ProcessSignalInfo(ISignalInfo signalInfo, object controlData, IntPtr dataValues)
        {
        }

        // dataExchange clients method
        public void ProcessSymbolicInfo(SymbolSelectionItem symbolicData, object controlData, ISignalInfo signalInfo, IntPtr dataValues)
        {
            // Symbols are taken only when an actual drop happens, not while the drag is still
            // going on, and null entries are ignored.
            if ((symbolicData == null) || (DataExchangeServer.DragInProgress))
                return;

            // Add the received dragged signal to the dropped signals collection
            // only CAN ECU type items are accepted
            if ((symbolicData.BusType == BusType.CAN))
            {
                // Frames, signals and other bus types are dropped without notice; only CAN ECUs
                // are kept, duplicates included.
                if (symbolicData.ItemType == SymbolItemType.ECU)
                    mDropedSymbols.Add(new ECUDataExchangeInfo(symbolicData));
            }
        }
    }
}
