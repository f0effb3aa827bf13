/*
 * Presents one service parameter read from a wrapped VNativeItem. Its values include the field or
 * method name, direction, field type, method type, message ID, path and dimension bounds. It also
 * has flags such as IsField and IsMandatory and the service context values found on the other
 * service wrappers. Each member is one mData.Get call keyed by its own name, so every read returns
 * what the stored item holds at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VServiceParameterItem: the values come from the in-memory item the configurator loaded.
    /// </summary>
    internal partial class VServiceParameterItem
    {
        /// <summary>
        /// The only state; every member, Clone included, reads from it.
        /// </summary>
        private VNativeItem mData;

        internal VServiceParameterItem(VNativeItem data)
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

        public virtual IServiceParameterItem Clone()
        {
            // Creates nothing itself: the result is the value stored under the key Clone, obtained
            // through Get as IServiceParameterItem.
            return mData.Get<IServiceParameterItem>("Clone");
        }

        public virtual IList<long> DimensionUpperBounds
        {
            // Returned as IList<long>, taken as stored, with no bounds worked out here.
            get { return mData.Get<IList<long>>("DimensionUpperBounds"); }
        }

        public virtual uint Direction
        {
            // Direction, FieldType and Technology are plain uint values here, not enums, so
            // callers must interpret the numbers themselves.
            get { return mData.Get<uint>("Direction"); }
        }

        public virtual IList<string> EventGroups
        {
            get { return mData.Get<IList<string>>("EventGroups"); }
        }

        public virtual string FieldOrMethodName
        {
            // Read independently of IsField; this getter does not check which kind of member the
            // parameter belongs to.
            get { return mData.Get<string>("FieldOrMethodName"); }
        }

        public virtual uint FieldType
        {
            get { return mData.Get<uint>("FieldType"); }
        }

        public virtual bool IsField
        {
            get { return mData.Get<bool>("IsField"); }
        }

        public virtual bool IsMandatory
        {
            get { return mData.Get<bool>("IsMandatory"); }
        }

        public virtual bool IsParameterPathExceeded
        {
            // Only reports the stored flag; ParameterPath is not measured or shortened here.
            get { return mData.Get<bool>("IsParameterPathExceeded"); }
        }

        public virtual string LongName
        {
            get { return mData.Get<string>("LongName"); }
        }

        public virtual uint MajorVersion
        {
            get { return mData.Get<uint>("MajorVersion"); }
        }

        public virtual uint MessageId
        {
            get { return mData.Get<uint>("MessageId"); }
        }

        public virtual VServiceMethodType MethodType
        {
            // Unlike Direction and FieldType, MethodType comes back as the VServiceMethodType
            // enum.
            get { return mData.Get<VServiceMethodType>("MethodType"); }
        }

        public virtual uint MinorVersion
        {
            get { return mData.Get<uint>("MinorVersion"); }
        }

        public virtual string Network
        {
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

        public virtual string ParameterPath
        {
            // The path string is returned as stored; no joining of names into a path happens here.
            get { return mData.Get<string>("ParameterPath"); }
        }

        public virtual uint ServiceInstanceId
        {
            get { return mData.Get<uint>("ServiceInstanceId"); }
        }

        public virtual uint Technology
        {
            get { return mData.Get<uint>("Technology"); }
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
            // True if any item in mData.Children has the given symbol type; false for an empty
            // child list.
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
