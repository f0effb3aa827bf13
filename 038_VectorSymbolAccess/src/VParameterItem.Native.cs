/*
 * Presents a parameter's data type, group, namespace, parameter file and naming values by reading
 * them from a wrapped VNativeItem. Every getter is a single mData.Get call whose type argument is
 * the property's type and whose key is the property's own name. Values are looked up again on each
 * read, and the class stores nothing besides the item itself.
 */
using System;
using System.Collections.Generic;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VParameterItem: the values come from the in-memory item the configurator loaded.
    /// </summary>
    internal partial class VParameterItem
    {
        /// <summary>
        /// The backing item, set by the constructor and read by every getter and by Data.
        /// </summary>
        private VNativeItem mData;

        internal VParameterItem(VNativeItem data)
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

        public virtual VParameterDataType DataType
        {
            // The key text must stay equal to the key the value was stored under; renaming this
            // property does not rename the key.
            get { return mData.Get<VParameterDataType>("DataType"); }
        }

        public virtual string GroupName
        {
            get { return mData.Get<string>("GroupName"); }
        }

        public virtual bool IsMultiRecord
        {
            get { return mData.Get<bool>("IsMultiRecord"); }
        }

        public virtual string Namespace
        {
            get { return mData.Get<string>("Namespace"); }
        }

        public virtual string ParameterFile
        {
            get { return mData.Get<string>("ParameterFile"); }
        }

        public virtual VParameterType ParameterType
        {
            get { return mData.Get<VParameterType>("ParameterType"); }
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
            get { return mData.Get<string>("UniqueKey"); }
        }

        private void ReleaseManagedResources()
        {
        }
    }
}
