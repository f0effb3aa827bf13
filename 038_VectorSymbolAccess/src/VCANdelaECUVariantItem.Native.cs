/*
 * Presents one CANdela ECU variant from the loaded item tree as typed properties. A VNativeItem
 * reference is stored at construction. Each property, including Active, is looked up in that item
 * by its own name on every access, so a change to the item is seen at the next read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VCANdelaECUVariantItem: the values come from the in-memory item the configurator loaded.
    /// </summary>
    internal partial class VCANdelaECUVariantItem
    {
        private VNativeItem mData;

        /// <summary>
        /// Keeps the reference as given and copies nothing.
        /// </summary>
        internal VCANdelaECUVariantItem(VNativeItem data)
        {
            mData = data;
        }

        /// <summary>
        /// The in-memory item behind this one.
        /// </summary>
        internal VNativeItem Data
        {
            // Returns the instance the wrapper was built with.
            get { return mData; }
        }

        public virtual bool Active
        {
            // Read fresh on every access, so this reflects the item's current entry and not the
            // state at construction.
            get { return mData.Get<bool>("Active"); }
        }

        public virtual string ECUQualifier
        {
            get { return mData.Get<string>("ECUQualifier"); }
        }

        public virtual string VariantQualifier
        {
            get { return mData.Get<string>("VariantQualifier"); }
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
            // match; false otherwise.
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

        private void internalDestructor()
        {
        }
    }
}
