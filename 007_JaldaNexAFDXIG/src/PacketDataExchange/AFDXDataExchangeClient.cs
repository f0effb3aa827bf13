/*
 * Collects packets that are dropped or pasted onto the AFDX block through the JaldaNex
 * data-exchange layer. IsFrameDropData hands this client to the clipboard or drag-and-drop code.
 * ProcessSymbolicInfoWithFrameData, the only method here that adds entries, records each message
 * item together with a copy of its payload in ExternalData. The other interface callbacks do
 * nothing.
 */
using System;
using System.Collections.Generic;
using JaldaNex.DataExchange;
using JaldaNex;
using System.Windows.Forms;

namespace JaldaNex.AFDX.IG.PacketDataExchange
{
    public class AFDXDataExchangeClient : IFrameDataExchangeClient, IDataExchangeClient
    {
        private AFDXIGBlock mBlock;
        private TracePacketDataSequence mExternalData = new TracePacketDataSequence();

        public AFDXDataExchangeClient(AFDXIGBlock block)
        {
            mBlock = block;
        }

        private AFDXDataExchangeClient()
        {
        }

        public TracePacketDataSequence ExternalData
        {
            get
            {
                return mExternalData;
            }
        }

        public void DataProcessingEnded()
        {
        }

        public void DataProcessingStarting()
        {
        }

        /// <summary>
        /// Returns true when the transfer format is 0 or LIST and at least one packet was
        /// collected. The entries are cleared before returning, so the result only tells whether
        /// the data held packets.
        /// </summary>
        public bool IsFrameDropData(IDataObject data, bool useClipInsteadDragDrop)
        {
            int dataNow = useClipInsteadDragDrop ? JaldaNex.DataExchange.Clipboard.ExtractTransferFormat() : DragAndDrop.ExtractTransferFormat(data);
            if ((dataNow == 0) || (dataNow == TransferFormat.LIST))
            {
                if (useClipInsteadDragDrop)
                {
                    JaldaNex.DataExchange.Clipboard.Paste(this);
                }
                else
                {
                    DragAndDrop.Drop(data, this);
                }
                if (mExternalData.Count == 0)
                {
                    return false;
                }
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

        public void ProcessFrameData(FrameData frameData, object controlData, IntPtr dataValues)
        {
        }

        public void ProcessSymbolicInfoWithFrameData(SymbolSelectionItem symbolicData, FrameData frameData, object controlData, ISignalInfo signalInfo, IntPtr dataValues)
        {
            byte[] payload = null;
            if(frameData != null)
            {
                payload = frameData.Payload;
            }
            // Only message items are kept; a missing frame leaves the payload null, and otherwise
            // a new array holds a copy of the frame's bytes.
            if (symbolicData.ItemType == SymbolItemType.Message)
            {
                var packetPayload = payload == null ? null : new List<byte>(payload);
                mExternalData.Add(new TracePacketData { PacketSymLink = symbolicData, PacketPayload = packetPayload != null ? packetPayload.ToArray() : null });
            }
        }

        public void Reset()
        {
            mExternalData.Clear();
        }
    }
}
