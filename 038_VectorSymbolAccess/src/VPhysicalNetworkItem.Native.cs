/*
 * Reads a physical network's bus type, channel number, tooltip lines and naming values from a
 * wrapped VNativeItem, with one mData.Get call per member. BusType and ChannelNumber use the keys
 * that VPhysicalNetworkConfigurator.AddPhysicalNetwork writes. They are read with the same types
 * it stores, VBusType and short.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VPhysicalNetworkItem: the values come from the in-memory item the configurator loaded.
    /// </summary>
    internal partial class VPhysicalNetworkItem
    {
        private VNativeItem mData;

        internal VPhysicalNetworkItem(VNativeItem data)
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

        public virtual short ChannelNumber
        {
            // Read as short, the type AddPhysicalNetwork stores, so the two must change together.
            get { return mData.Get<short>("ChannelNumber"); }
        }

        public virtual string GetTooltipLine1()
        {
            // The tooltip methods do no formatting; each returns the string stored under a key
            // named after the method.
            return mData.Get<string>("GetTooltipLine1");
        }

        public virtual string GetTooltipLine2()
        {
            return mData.Get<string>("GetTooltipLine2");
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
            // True if any item in mData.Children has the given symbol type; false when there are
            // no children.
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

        private void ReleaseNativeItem()
        {
        }
    }
}
