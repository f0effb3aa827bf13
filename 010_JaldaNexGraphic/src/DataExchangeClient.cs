/*
 * Collects the results of a data exchange. Each symbol selection item passed in is kept, and any
 * AdditionalSignalData attached as control data is kept in a second list; the other callbacks do
 * nothing.
 */
using System;
using System.Collections.Generic;
using JaldaNex.DataExchange;
using JaldaNex.Graphic.ConfigurationDialog;
using JaldaNex.Serialization;

namespace JaldaNex.Graphic
{
    class DataExchangeClient : IDataExchangeClient
    {

        #region Properties

        private List<SymbolSelectionItem> mSymbolSelectionItems = new List<SymbolSelectionItem>();
        /// <summary>
        /// Returns the live list, so callers see later additions and can change it.
        /// </summary>
        public List<SymbolSelectionItem> Items
        {
            get
            {
                return mSymbolSelectionItems;
            }
        }

        private List<AdditionalSignalData> mDragDropContent = new List<AdditionalSignalData>();
        public List<AdditionalSignalData> AdditionalData
        {
            get { return mDragDropContent; }
        }

        #endregion

        public void DataProcessingStarting()
        {
        }

        public void DataProcessingEnded()
        {
        }

        /// <summary>
        /// A null item is dropped together with its control data. Control data of any other type is
        /// ignored, so AdditionalData can be shorter than Items and their indices need not match.
        /// </summary>
        public void ProcessSymbolicInfo(SymbolSelectionItem item, object controlData, ISignalInfo signalInfo, IntPtr dataValues)
        {
            if(item == null)
                return;

            mSymbolSelectionItems.Add(item);

            if(controlData is AdditionalSignalData)
                mDragDropContent.Add(controlData as AdditionalSignalData);
        }



        public void ProcessSignalInfo(JaldaNex.DataExchange.ISignalInfo signalInfo, object controlData, IntPtr dataValues)
        {
        }



        public void ProcessControlData(object controlData)
        {
        }
    }
}
