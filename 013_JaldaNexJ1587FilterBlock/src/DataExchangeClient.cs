/*
 * Gathers J1587 symbols dropped onto the filter block through the data exchange interface.
 * DataExchangeClient clears its list when processing starts. It then keeps each symbolic item
 * whose bus is J1587 and whose item type matches the type given at construction, wrapping each in
 * a DataExchangeInfo. Callers read the results through DropedSymbols, and the signal and control
 * callbacks do nothing.
 */
using System;
using System.Collections.Generic;
using JaldaNex.DataExchange;
using JaldaNex;
using JaldaNex.BasicTypes;

namespace JaldaNex.J1587.FilterBlock
{
    internal class DataExchangeInfo
    {
        private SymbolSelectionItem mSymbolSelectionItem;

        public SymbolSelectionItem Item
        {
            get { return mSymbolSelectionItem; }
        }

        /// <summary>
        /// Initializes a new instance of DataExchangeInfo 
        /// </summary>
        /// <param name="symbolicData"></param>
        public DataExchangeInfo(SymbolSelectionItem symbolicData)
        {
            mSymbolSelectionItem = symbolicData;
        }
    }

    class DataExchangeClient : IDataExchangeClient
    {
        /// <summary>
        /// Fixed at construction; symbols of any other item type are ignored.
        /// </summary>
        private SymbolItemType mExpectedSymbolType;

        internal IList<DataExchangeInfo> DropedSymbols
        {
            get { return mDropedSymbols; }
        }
        private List<DataExchangeInfo> mDropedSymbols = new List<DataExchangeInfo>();

        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        /// <param name="expectedSymbolType">Specifies the reception decoded data/symbol type</param>
        public DataExchangeClient(SymbolItemType expectedSymbolType)
        {
            mExpectedSymbolType = expectedSymbolType;
        }

        #region = IDataExchangeClient interface impementation =

        public void DataProcessingEnded()
        {
        }

        public void DataProcessingStarting()
        {
            // Clearing here makes each processing run start empty; without it, earlier drops would
            // pile up in the list.
            mDropedSymbols.Clear();
        }

        public void ProcessControlData(object controlData)
        {
        }

        public void ProcessSignalInfo(JaldaNex.DataExchange.ISignalInfo signalInfo, object controlData, IntPtr dataValues)
        {
        }

        public void ProcessSymbolicInfo(SymbolSelectionItem symbolicData, object controlData, JaldaNex.DataExchange.ISignalInfo signalInfo, IntPtr dataValues)
        {
            //Do not process if symbolicData is NULL, means cursor is within symbol server
            if (symbolicData == null || DataExchangeServer.DragInProgress)
                return;

            // Reaching here means no drag is in progress; matching items are added without a
            // duplicate check.
            if (symbolicData.BusType == BusType.Bus_J1587 && symbolicData.ItemType == mExpectedSymbolType)
            {
                mDropedSymbols.Add(new DataExchangeInfo(symbolicData));
            }
        }

        #endregion
    }
}
