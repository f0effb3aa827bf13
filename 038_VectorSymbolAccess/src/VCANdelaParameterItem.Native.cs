/*
 * Presents one CANdela parameter from the loaded item tree as typed properties. The wrapper keeps
 * only a VNativeItem reference. Every property, including the enum-typed DataType and
 * PrimitiveType, is looked up in that item by a key equal to the property name on every read. The
 * several qualifiers are read independently, so nothing here checks that they agree with one
 * another.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VCANdelaParameterItem: the values come from the in-memory item the configurator loaded.
    /// </summary>
    internal partial class VCANdelaParameterItem
    {
        private VNativeItem mData;

        /// <summary>
        /// Keeps the reference as given; no values are copied when the wrapper is built.
        /// </summary>
        internal VCANdelaParameterItem(VNativeItem data)
        {
            mData = data;
        }

        /// <summary>
        /// The in-memory item behind this one.
        /// </summary>
        internal VNativeItem Data
        {
            // Returns the same instance the wrapper was built with, so anyone holding it shares
            // the item with this wrapper.
            get { return mData; }
        }

        public virtual string ClassQualifier
        {
            get { return mData.Get<string>("ClassQualifier"); }
        }

        public virtual VCANdelaParameterDataType DataType
        {
            // The entry is requested as the enum type itself, not as a number or text.
            get { return mData.Get<VCANdelaParameterDataType>("DataType"); }
        }

        public virtual string ECUQualifier
        {
            get { return mData.Get<string>("ECUQualifier"); }
        }

        public virtual string ParameterName
        {
            get { return mData.Get<string>("ParameterName"); }
        }

        public virtual string ParameterQualifier
        {
            get { return mData.Get<string>("ParameterQualifier"); }
        }

        /// <summary>
        /// Read as text rather than as a number, so a caller that needs a numeric size has to parse
        /// it.
        /// </summary>
        public virtual string ParameterSize
        {
            get { return mData.Get<string>("ParameterSize"); }
        }

        public virtual string ParameterTypeName
        {
            get { return mData.Get<string>("ParameterTypeName"); }
        }

        public virtual string ParameterUnit
        {
            get { return mData.Get<string>("ParameterUnit"); }
        }

        public virtual string PrimitiveQualifier
        {
            get { return mData.Get<string>("PrimitiveQualifier"); }
        }

        public virtual VCANdelaPrimitiveType PrimitiveType
        {
            // Requested as the enum type, under a key separate from PrimitiveQualifier.
            get { return mData.Get<VCANdelaPrimitiveType>("PrimitiveType"); }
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
            // Returns true as soon as one child has the requested symbol type; false when none
            // does.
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
