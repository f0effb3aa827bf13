/*
 * Presents a network whose bus type, channel mask, protocol flags, format version and names are
 * fetched by key from the VNativeItem given at construction. Every property and tooltip method
 * reads the item again on each call, so changes to the stored data show up immediately. Child
 * queries scan the item's Children collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VNetworkItem: the values come from the in-memory item the configurator loaded.
    /// </summary>
    internal partial class VNetworkItem
    {
        /// <summary>
        /// Assigned once by the constructor and exposed as-is through Data; all other members read
        /// from it.
        /// </summary>
        private VNativeItem mData;

        internal VNetworkItem(VNativeItem data)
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

        /// <summary>
        /// The mask is returned as stored, as an unsigned value; no bits are computed or adjusted
        /// here.
        /// </summary>
        public virtual uint ChannelMask
        {
            get { return mData.Get<uint>("ChannelMask"); }
        }

        public virtual bool ContainsSecuredIPDUs
        {
            get { return mData.Get<bool>("ContainsSecuredIPDUs"); }
        }

        public virtual VFormatVersion FormatVersion
        {
            get { return mData.Get<VFormatVersion>("FormatVersion"); }
        }

        /// <summary>
        /// Both tooltip lines are stored under the method names themselves and fetched on every
        /// call.
        /// </summary>
        public virtual string GetTooltipLine1()
        {
            return mData.Get<string>("GetTooltipLine1");
        }

        public virtual string GetTooltipLine2()
        {
            return mData.Get<string>("GetTooltipLine2");
        }

        /// <summary>
        /// Each protocol flag is stored and read on its own, so nothing here stops several of them
        /// from being true at once.
        /// </summary>
        public virtual bool IsCaterpillar
        {
            get { return mData.Get<bool>("IsCaterpillar"); }
        }

        public virtual bool IsGMLan
        {
            get { return mData.Get<bool>("IsGMLan"); }
        }

        public virtual bool IsJ1939
        {
            get { return mData.Get<bool>("IsJ1939"); }
        }

        public virtual bool IsNMEA
        {
            get { return mData.Get<bool>("IsNMEA"); }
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
        /// Returned as a signed int, read straight from the stored value.
        /// </summary>
        public virtual int NumberOfStaticSlots
        {
            get { return mData.Get<int>("NumberOfStaticSlots"); }
        }

        public virtual bool SupportsPDUModel
        {
            get { return mData.Get<bool>("SupportsPDUModel"); }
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
            // True as soon as one child has the requested symbol type; a network with no children
            // returns false.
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

        private void DisposeManagedResources()
        {
        }
    }
}
