/*
 * Presents one CANdela service from the loaded item tree as typed properties. The constructor
 * stores a VNativeItem reference. Every property fetches its value from that item by a key equal
 * to the property name on each read, so the wrapper holds no values of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VCANdelaServiceItem: the values come from the in-memory item the configurator loaded.
    /// </summary>
    internal partial class VCANdelaServiceItem
    {
        private VNativeItem mData;

        /// <summary>
        /// Keeps the reference as given; no values are copied.
        /// </summary>
        internal VCANdelaServiceItem(VNativeItem data)
        {
            mData = data;
        }

        /// <summary>
        /// The in-memory item behind this one.
        /// </summary>
        internal VNativeItem Data
        {
            // Returns the same instance passed in at construction.
            get { return mData; }
        }

        public virtual string ClassQualifier
        {
            get { return mData.Get<string>("ClassQualifier"); }
        }

        public virtual string ECUQualifier
        {
            get { return mData.Get<string>("ECUQualifier"); }
        }

        public virtual string ServiceName
        {
            get { return mData.Get<string>("ServiceName"); }
        }

        public virtual string ServiceQualifier
        {
            get { return mData.Get<string>("ServiceQualifier"); }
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
            // Returns true when any child has the requested symbol type, stopping at the first
            // match; false when none does.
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
