/*
 * Collects PDU references from dropped symbols and exposes them through DropedSymbols.
 * DataProcessingStarting clears the list, and each later ProcessSymbolicInfo call appends to it,
 * so the list holds what was gathered since the last start. The remaining callbacks do nothing. A
 * dropped FlexRay PDU adds one entry from its own ID. A dropped FlexRay ECU instance adds one
 * entry per PDU that Helper.GetMappedPDUs returns for it, each tagged with the dropped item's
 * network and database names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.DataExchange;
using Vector.COMdbLib;
using JaldaNex.FlexRay.FilterBlock.Utils;

namespace JaldaNex.FlexRay.FilterBlock
{
    /// <summary>
    /// Provide database items through data exchange.
    /// </summary>
    class PDUDataExchangeClient : IDataExchangeClient
    {
        #region Member
        private FilterBlockComponent mComponent;
        /// <summary>
        /// The list lives as long as the client and is emptied only by DataProcessingStarting, so
        /// entries accumulate across calls until the next start.
        /// </summary>
        private List<PDUDataExchangeInfo> mDropedSymbols = new List<PDUDataExchangeInfo>();
        #endregion

        #region public Properties

        /// <summary>
        /// Returns the live list rather than a copy, so callers see later additions and can modify
        /// it.
        /// </summary>
        internal IList<PDUDataExchangeInfo> DropedSymbols
        {
            get
            {
                return this.mDropedSymbols;
            }
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="component">reference from FilterBlock Component</param>
        public PDUDataExchangeClient(FilterBlockComponent component)
        {
            mComponent = component;
        }

        #region IDataExchangeClient Members

        public void DataProcessingEnded()
        {
            // Do nothing
        }

        public void DataProcessingStarting()
        {
            mDropedSymbols.Clear();
        }

        public void ProcessControlData(object controlData)
        {
            // Do nothing
        }

        public void ProcessSignalInfo(ISignalInfo signalInfo, object controlData)
        {
            // Do nothing
        }

        public void ProcessSignalInfo(ISignalInfo signalInfo, object controlData, IntPtr dataValues)
        {
            // Do nothing
        }

        /// <summary>
        /// Receive signal info when drag'n drop item.
        /// </summary>
        /// <param name="symbolicData">Symbol selection item that include target properties</param>
        /// <param name="controlData">Not used</param>
        /// <param name="signalInfo">Not used</param>
        /// <param name="dataValues">Not used</param>
        public void ProcessSymbolicInfo(SymbolSelectionItem symbolicData,
                                        object controlData,
                                        ISignalInfo signalInfo,
                                        IntPtr dataValues)
        {
            // Nothing is collected while the server reports a drag in progress; symbols are taken
            // only when that flag is false.
            if ((symbolicData == null) || (mComponent.DataExchangeServer.DragInProgress))
                return;

            // Items on other buses, and FlexRay item types other than the two cases below, are
            // ignored without any error.
            if (symbolicData.BusType == BusType.btFlexray)
            {
                switch (symbolicData.ItemType)
                {
                    case SymbolItemType.Symbol_FlexRay_EcuInst:
                        // The dropped item's ID is passed as the ECU key together with its
                        // database name. If the returned list is empty, nothing is added.
                        List<IFlexRayPDU> mappedPDUs = Helper.GetMappedPDUs(mComponent.ApplicationInterface.Application.Database, symbolicData.DatabaseName, symbolicData.ID);
                        foreach (IFlexRayPDU pdu in mappedPDUs)
                            mDropedSymbols.Add(new PDUDataExchangeInfo((int)pdu.ID, symbolicData.NetworkName, symbolicData.DatabaseName));
                        break;
                    case SymbolItemType.Symbol_FlexRay_PDU:
                        mDropedSymbols.Add(new PDUDataExchangeInfo(symbolicData.ID, symbolicData.NetworkName, symbolicData.DatabaseName));
                        break; 
                }
            }
        }
        #endregion



    }
}
