/*
 * Collects FlexRay message items delivered by a data exchange server, such as items dropped onto
 * the filter block, and turns each one into a FrameDataExchangeInfo. That info parses slot, base
 * cycle, cycle repetition and channel mask from the item's ID and copies its network and database
 * names. The client empties its list when the server signals that processing is starting, appends
 * matching items in ProcessSymbolicInfo, and exposes the list through DropedSymbols. The other
 * callbacks have empty bodies, and the server reference is used only to ignore items while a drag
 * is still in progress.
 */
using System;
using System.Collections.Generic;

using JaldaNex;
using JaldaNex.DataExchange;
using JaldaNex.FlexRay.FilterBlock.Utils;

namespace JaldaNex.FlexRay.FilterBlock
{
    /// <summary>
    /// Stores information about data exchanged via drag & drop.
    /// </summary>
    internal class FrameDataExchangeInfo
    {
        private Int32 mSlotID;
        private Int32 mBaseCycle;
        private Int32 mCycleRepetition;
        private Int32 mChannelMask;
        private String mNetworkName;
        private String mDatabaseName;

        #region Properties
        public Int32 SlotID
        {
            get { return mSlotID; }
        }

        public Int32 BaseCycle
        {
            get { return mBaseCycle; }
        }

        public Int32 CycleRepetition
        {
            get { return mCycleRepetition; }
        }

        public Int32 ChannelMask
        {
            get { return mChannelMask; }
        }

        public String NetworkName
        {
            get { return mNetworkName; }
        }

        public String DatabaseName
        {
            get { return mDatabaseName; }
        }
        #endregion

        public FrameDataExchangeInfo(SymbolSelectionItem symbolicData)
        {
            // All four timing values come from the item's ID through Helper.ParseFrameTiming, so
            // their meaning and range are whatever that helper produces.
            Helper.ParseFrameTiming(symbolicData.ID, out mSlotID, out mBaseCycle, out mCycleRepetition, out mChannelMask);
            mNetworkName = symbolicData.NetworkName;
            mDatabaseName = symbolicData.DatabaseName;
        }
    }

    /// <summary>
    /// Client receiving data from the data exchange server to be used in the filter block.
    /// </summary>
    internal class FrameDataExchangeClient : IDataExchangeClient
    {
        /// <summary>
        /// One list is reused for every transfer, so it holds only the items of the latest transfer
        /// once processing has started.
        /// </summary>
        private List<FrameDataExchangeInfo> mDropedSymbols = new List<FrameDataExchangeInfo>();
        private DataExchangeServer mServer = null;

        internal FrameDataExchangeClient(DataExchangeServer server)
        {
            mServer = server;
        }

        #region IDataExchangeClient
        public void DataProcessingEnded()
        {
        }

        public void DataProcessingStarting()
        {
            // Without this clear, items from an earlier drop would stay in the list and be handled
            // again.
            mDropedSymbols.Clear();
        }

        public void ProcessControlData(object controlData)
        {
        }

        public void ProcessSignalInfo(ISignalInfo signalInfo, Object controlData)
        {
        }

        public void ProcessSignalInfo(ISignalInfo signalInfo, Object controlData, IntPtr dataValues)
        {
        }

        /// <summary>
        /// Only FlexRay items of message type are kept; null items and anything received during a
        /// drag are skipped.
        /// </summary>
        public void ProcessSymbolicInfo(SymbolSelectionItem symbolicData, Object controlData, ISignalInfo signalInfo, IntPtr dataValues)
        {
            // mServer is read here, so the client needs the non-null server passed to its
            // constructor before any item arrives.
            if ((symbolicData == null) || mServer.DragInProgress)
            {
                return;
            }

            // Signals, PDUs and items from other buses fall through and are dropped without
            // notice.
            if ((symbolicData.BusType == BusType.BusType_FlexRay) && (symbolicData.ItemType == SymbolItemType.Message))
            {
                mDropedSymbols.Add(new FrameDataExchangeInfo(symbolicData));
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the internal list itself rather than a copy, so a caller sees later clears and
        /// additions and can change the list directly.
        /// </summary>
        internal System.Collections.Generic.IList<FrameDataExchangeInfo> DropedSymbols
        {
            get { return mDropedSymbols; }
        }
        #endregion
    }
}
