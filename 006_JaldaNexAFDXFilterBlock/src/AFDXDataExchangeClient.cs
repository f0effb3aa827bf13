/*
 * Collects message items from a clipboard paste or a drag-and-drop into a list of trace packets,
 * pairing each message symbol with a copy of its frame payload. IsFrameDropData picks the
 * clipboard or drag-and-drop path and hands this client over as the receiver. It then reports
 * whether any message packet was collected. Only ProcessSymbolicInfoWithFrameData adds entries;
 * the other callbacks are empty. Because IsFrameDropData calls Reset before returning true, the
 * list is empty again when the call ends, and the boolean is its only lasting result.
 */
using System;
using System.Collections.Generic;

using JaldaNex.AFDX;
using JaldaNex.IP;
using JaldaNex.DataExchange;
using NAFDX = global::AFDXDataModel.NET;

using System.Windows.Forms;

namespace JaldaNex.AFDX.FilterBlock
{
    public class AFDXDataExchangeClient : IFrameDataExchangeClient
    {
        /// <summary>
        /// Filled by ProcessSymbolicInfoWithFrameData and emptied by Reset; the same list instance
        /// is reused across drops and is exposed through ExternalData.
        /// </summary>
        private TracePacketDataSequence mExternalData = new TracePacketDataSequence();

        #region Constructor
        public AFDXDataExchangeClient()
        {
        }
        #endregion // Constructor

        #region Properties

        /// <summary>
        /// Property access to external data
        /// </summary>
        public TracePacketDataSequence ExternalData
        {
            get { return mExternalData; }
        }

        #endregion // Properties

        #region IDataExchangeClient Members

        public void DataProcessingEnded()
        {
        }

        public void DataProcessingStarting()
        {
        }

        public bool IsFrameDropData(System.Windows.Forms.IDataObject data, bool useClipInsteadDragDrop)
        {
            int transferFormat = useClipInsteadDragDrop ? JaldaNex.DataExchange.Clipboard.ExtractTransferFormat() : JaldaNex.DataExchange.DragAndDrop.ExtractTransferFormat(data);
            // Only a transfer format of 0 or LIST is handled; any other format returns false
            // without pasting or dropping, leaving the collected list as it was.
            if (transferFormat == 0 || transferFormat == JaldaNex.DataExchange.TransferFormat.LIST)
            {
                if (useClipInsteadDragDrop)
                {
                    // The client itself is passed in, so the count check below sees whatever this
                    // call added to mExternalData.
                    JaldaNex.DataExchange.Clipboard.Paste(this);
                }
                else
                {
                    JaldaNex.DataExchange.DragAndDrop.Drop(data, this);
                }
                // Nothing collected means the data holds no message items this client accepts.
                if (mExternalData.Count == 0)
                {
                    return false;
                }
                // The packets are cleared before returning true, so callers get only the answer
                // and not the collected data.
                Reset();
                return true;
            }
            return false;
        }

        public void ProcessControlData(object controlData)
        {
        }

        public void ProcessSignalInfo(ISignalInfo signalInfo, object controlData, IntPtr dataValues)
        {
        }

        public void ProcessSymbolicInfo(SymbolSelectionItem symbolicData, object controlData, ISignalInfo signalInfo, IntPtr dataValues)
        {
        }

        public void ProcessFrameData(JaldaNex.DataExchange.FrameData frameData, object controlData, IntPtr dataValues)
        {
        }

        /// <summary>
        /// Only items of type Message become packets; other item types are ignored. symbolicData is
        /// dereferenced, so it must not be null, while a null frameData just gives the packet a
        /// null payload.
        /// </summary>
        public void ProcessSymbolicInfoWithFrameData(SymbolSelectionItem symbolicData, JaldaNex.DataExchange.FrameData frameData, object controlData, ISignalInfo signalInfo, IntPtr dataValues)
        {
            byte[] rawData = null;
            if (frameData != null)
            {
                rawData = frameData.Payload;
            }

            if (symbolicData.ItemType == SymbolItemType.Message)
            {
                List<Byte> data = null;
                if (rawData != null)
                {
                    // Building a list and calling ToArray below yields a new array, so later
                    // changes to frameData.Payload do not reach the stored packet.
                    data = new List<byte>(rawData);
                }
                TracePacketData packet = new TracePacketData();
                packet.PacketSymLink = symbolicData;
                packet.PacketPayload = data != null ? data.ToArray() : null;
                mExternalData.Add(packet);
            }
        }

        public void Reset()
        {
            mExternalData.Clear();
        }

        #endregion // IDataExchangeClient Members
    }
    #region TracePacketListData
    public class TracePacketDataSequence : List<TracePacketData>
    {
    }

    public class TracePacketData
    {
        public byte[] PacketPayload { get; set; }
        public SymbolSelectionItem PacketSymLink { get; set; }

        /// <summary>
        /// Returns false for every source address passed in.
        /// </summary>
        public bool IsAfdxMessageModelAvailable(uint defaultSrcIP)
        {
            return false;
        }
    }
    #endregion
}
