/*
 * Answers every signal query by reading one value from the in-memory item handed to the
 * constructor. Each property and method passes a string key, equal to its own name, to the item's
 * typed Get and returns that result unchanged. Nothing is computed, cached or checked in this half
 * of the class. The Data property gives other internal code the same item.
 */
using System;
using System.Collections.Generic;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VSignalItem: the values come from the in-memory item the configurator loaded.
    /// </summary>
    internal partial class VSignalItem
    {
        /// <summary>
        /// Assigned by the constructor and read by every member, so a null item makes each read
        /// throw a NullReferenceException.
        /// </summary>
        private VNativeItem mData;

        /// <summary>
        /// Stores the reference as given, with no null check, so the item is shared with whoever
        /// created it.
        /// </summary>
        internal VSignalItem(VNativeItem data)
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

        public virtual int ArrayIndex
        {
            // Keys are the member names written as text, so renaming a property does not rename
            // its key, and whatever fills the item must use the same strings. The type argument
            // states the type the caller expects for the stored value.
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

        public virtual uint CATParameterId
        {
            get { return mData.Get<uint>("CATParameterId"); }
        }

        public virtual VSignalDataType DataType
        {
            get { return mData.Get<VSignalDataType>("DataType"); }
        }

        public virtual uint DisplayCATParameterId
        {
            get { return mData.Get<uint>("DisplayCATParameterId"); }
        }

        public virtual IFrameOrPDUItem FrameOrPDU
        {
            get { return mData.Get<IFrameOrPDUItem>("FrameOrPDU"); }
        }

        public virtual uint GetStartBit()
        {
            // Read like a property: the start bit is stored under the method name and not worked
            // out from bit positions here.
            return mData.Get<uint>("GetStartBit");
        }

        public virtual uint GetStartBit(bool intelFormat)
        {
            return mData.Get<uint>("GetStartBit");
        }

        public virtual string GetTooltipLine1(string network, string txNode)
        {
            return mData.Get<string>("GetTooltipLine1");
        }

        public virtual string GetTooltipLine2()
        {
            return mData.Get<string>("GetTooltipLine2");
        }

        public virtual bool IsCATParameter
        {
            get { return mData.Get<bool>("IsCATParameter"); }
        }

        public virtual bool IsMotorola
        {
            get { return mData.Get<bool>("IsMotorola"); }
        }

        public virtual bool IsMultiplexed
        {
            get { return mData.Get<bool>("IsMultiplexed"); }
        }

        public virtual bool IsMultiplexor
        {
            get { return mData.Get<bool>("IsMultiplexor"); }
        }

        public virtual string LongName
        {
            get { return mData.Get<string>("LongName"); }
        }

        public virtual ISignalItem Multiplexor
        {
            get { return mData.Get<ISignalItem>("Multiplexor"); }
        }

        public virtual IList<IMultiplexorValueRange> MultiplexorValueRanges
        {
            get { return mData.Get<IList<IMultiplexorValueRange>>("MultiplexorValueRanges"); }
        }

        public virtual string NetworkName
        {
            get { return mData.Get<string>("NetworkName"); }
        }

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

        public virtual INodeItem TxNode
        {
            // The single sending node is read under its own key, apart from the TxNodes list
            // below, and nothing here keeps the two in step.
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

        public virtual IValueTableAccess ValueTableAccess
        {
            get { return mData.Get<IValueTableAccess>("ValueTableAccess"); }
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

        public virtual string Name
        {
            get { return mData.Get<string>("Name"); }
        }

        public virtual string UniqueKey
        {
            // Read as stored, like the names above; no key is built here from the network,
            // namespace or name.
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
