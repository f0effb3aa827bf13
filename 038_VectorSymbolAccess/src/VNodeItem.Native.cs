/*
 * Presents a network node whose bus type, channel mask, flags, names and tooltip lines are fetched
 * by key from the VNativeItem given at construction. Each member reads the item again on every
 * call and caches nothing. Child queries scan the item's Children collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VNodeItem: the values come from the in-memory item the configurator loaded.
    /// </summary>
    internal partial class VNodeItem
    {
        /// <summary>
        /// Set only by the constructor; the Data property returns this same reference.
        /// </summary>
        private VNativeItem mData;

        internal VNodeItem(VNativeItem data)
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

        public virtual VBusType BusType
        {
            get { return mData.Get<VBusType>("BusType"); }
        }

        public virtual uint ChannelMask
        {
            get { return mData.Get<uint>("ChannelMask"); }
        }

        /// <summary>
        /// A stored flag, read as is; it is not derived from the node's children.
        /// </summary>
        public virtual bool ContainsSomeIpApplicationEndPoints
        {
            get { return mData.Get<bool>("ContainsSomeIpApplicationEndPoints"); }
        }

        /// <summary>
        /// The tooltip text lives under the method's own name in the stored data.
        /// </summary>
        public virtual string GetTooltipLine1()
        {
            return mData.Get<string>("GetTooltipLine1");
        }

        public virtual string GetTooltipLine2()
        {
            return mData.Get<string>("GetTooltipLine2");
        }

        public virtual bool IsIndependentHelperNode
        {
            get { return mData.Get<bool>("IsIndependentHelperNode"); }
        }

        public virtual string LongName
        {
            get { return mData.Get<string>("LongName"); }
        }

        public virtual string NetworkName
        {
            get { return mData.Get<string>("NetworkName"); }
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
            // For children typed A and B, a query for A gives true and a query for C gives false;
            // with no children the result is always false.
            return mData.Children.Any(c => c.SymbolType == type);
        }

        public virtual string Name
        {
            get { return mData.Get<string>("Name"); }
        }

        public virtual string UniqueKey
        {
            get { return mData.Get<string>("UniqueKey"); }
        }

        /// <summary>
        /// Like FinalizeItem below, it releases nothing, since this part holds only the mData
        /// reference.
        /// </summary>
        private void DisposeItem()
        {
        }

        private void FinalizeItem()
        {
        }
    }
}
