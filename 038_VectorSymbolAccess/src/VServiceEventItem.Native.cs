/*
 * Exposes a service event's values from a wrapped VNativeItem: event groups, long name, version
 * numbers, networks, interface, instance ID, transmitting node name and the shared naming values.
 * Each member is a single mData.Get call whose key is the member's name. Every read reflects the
 * stored item at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VServiceEventItem: the values come from the in-memory item the configurator loaded.
    /// </summary>
    internal partial class VServiceEventItem
    {
        /// <summary>
        /// The item given to the constructor; all members read through it.
        /// </summary>
        private VNativeItem mData;

        internal VServiceEventItem(VNativeItem data)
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

        public virtual IList<string> EventGroups
        {
            // The key holds a whole list, and this getter does no splitting or joining of group
            // names.
            get { return mData.Get<IList<string>>("EventGroups"); }
        }

        public virtual string LongName
        {
            get { return mData.Get<string>("LongName"); }
        }

        public virtual uint MajorVersion
        {
            // MajorVersion and MinorVersion are separate keys, each read as uint; no combined
            // version value is formed here.
            get { return mData.Get<uint>("MajorVersion"); }
        }

        public virtual uint MinorVersion
        {
            get { return mData.Get<uint>("MinorVersion"); }
        }

        public virtual string Network
        {
            // Network and NetworkName are read from two different keys, so they can differ.
            get { return mData.Get<string>("Network"); }
        }

        public virtual string NetworkName
        {
            get { return mData.Get<string>("NetworkName"); }
        }

        public virtual string PackageAndServiceInterface
        {
            get { return mData.Get<string>("PackageAndServiceInterface"); }
        }

        public virtual uint ServiceInstanceId
        {
            get { return mData.Get<uint>("ServiceInstanceId"); }
        }

        public virtual string TxNodeName
        {
            get { return mData.Get<string>("TxNodeName"); }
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
            // True when any item in mData.Children has the given symbol type; false when there are
            // none.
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

        private void ReleaseManagedResources()
        {
        }
    }
}
