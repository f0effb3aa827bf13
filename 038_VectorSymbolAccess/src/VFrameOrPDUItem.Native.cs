/*
 * Presents a frame or PDU whose bus, array, identity, direction and node data all come from the
 * VNativeItem given at construction. Each property and tooltip method reads the value stored under
 * its own name on every call, and node lists are returned as stored. Child queries scan the item's
 * Children collection. The symbol type is taken from the stored data, so one class can serve both
 * frames and PDUs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VFrameOrPDUItem: the values come from the in-memory item the configurator loaded.
    /// </summary>
    internal partial class VFrameOrPDUItem
    {
        /// <summary>
        /// Assigned once by the constructor; every member of this part reads through it.
        /// </summary>
        private VNativeItem mData;

        internal VFrameOrPDUItem(VNativeItem data)
        {
            mData = data;
        }

        /// <summary>
        /// The in-memory item behind this one.
        /// </summary>
        internal VNativeItem Data
        {
            get { return mData; }
        }

        /// <summary>
        /// The array index is signed while ArrayLength is unsigned, so any comparison between the
        /// two needs an explicit conversion.
        /// </summary>
        public virtual int ArrayIndex
        {
            get { return mData.Get<int>("ArrayIndex"); }
        }

        public virtual uint ArrayLength
        {
            get { return mData.Get<uint>("ArrayLength"); }
        }

        public virtual VBusType BusType
        {
            get { return mData.Get<VBusType>("BusType"); }
        }

        public virtual uint ByteCount
        {
            get { return mData.Get<uint>("ByteCount"); }
        }

        public virtual VFrameArrayType FrameArrayType
        {
            get { return mData.Get<VFrameArrayType>("FrameArrayType"); }
        }

        public virtual VFrameType FrameType
        {
            get { return mData.Get<VFrameType>("FrameType"); }
        }

        public virtual string GetTooltipLine1(string network, string txNode)
        {
            // The stored line is returned unchanged for any network and txNode arguments.
            return mData.Get<string>("GetTooltipLine1");
        }

        public virtual string GetTooltipLine2()
        {
            return mData.Get<string>("GetTooltipLine2");
        }

        public virtual uint ID
        {
            get { return mData.Get<uint>("ID"); }
        }

        public virtual bool IsIndependentHelperFrameOrPDU
        {
            get { return mData.Get<bool>("IsIndependentHelperFrameOrPDU"); }
        }

        public virtual string LongName
        {
            get { return mData.Get<string>("LongName"); }
        }

        public virtual string NetworkName
        {
            get { return mData.Get<string>("NetworkName"); }
        }

        /// <summary>
        /// RxNodes and TxNodes are stored lists and are handed back as such; the matching Text
        /// properties are separate stored strings and are not built from those lists.
        /// </summary>
        public virtual IList<INodeItem> RxNodes
        {
            get { return mData.Get<IList<INodeItem>>("RxNodes"); }
        }

        public virtual string RxNodesText
        {
            get { return mData.Get<string>("RxNodesText"); }
        }

        public virtual VTransmitDir TransmitDir
        {
            get { return mData.Get<VTransmitDir>("TransmitDir"); }
        }

        /// <summary>
        /// TxNode is a single stored node, read independently of the TxNodes list.
        /// </summary>
        public virtual INodeItem TxNode
        {
            get { return mData.Get<INodeItem>("TxNode"); }
        }

        public virtual IList<INodeItem> TxNodes
        {
            get { return mData.Get<IList<INodeItem>>("TxNodes"); }
        }

        public virtual string TxNodesText
        {
            get { return mData.Get<string>("TxNodesText"); }
        }

        public virtual string Comment
        {
            get { return mData.Get<string>("Comment"); }
        }

        public virtual int DisplayId
        {
            get { return mData.Get<int>("DisplayId"); }
        }

        public virtual string DisplayName
        {
            get { return mData.Get<string>("DisplayName"); }
        }

        public virtual string FullyQualifiedName
        {
            get { return mData.Get<string>("FullyQualifiedName"); }
        }

        public virtual bool HasChildren(VSymbolType type)
        {
            // True once any child carries the requested symbol type; with no children the result
            // is false.
            return mData.Children.Any(c => c.SymbolType == type);
        }

        public virtual string Name
        {
            get { return mData.Get<string>("Name"); }
        }

        /// <summary>
        /// The symbol type is read from the stored data rather than fixed in code, which lets one
        /// class report either a frame or a PDU.
        /// </summary>
        public virtual VSymbolType SymbolType
        {
            get { return mData.Get<VSymbolType>("SymbolType"); }
        }

        public virtual string UniqueKey
        {
            get { return mData.Get<string>("UniqueKey"); }
        }

        private void DisposeItem()
        {
        }

        private void FinalizeItem()
        {
        }
    }
}
