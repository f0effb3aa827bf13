// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): a reference element (path and DEST) and the
// object its path names in the loaded files.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GenTool_CsDataServerDomAsr4.Iface;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4
{
    internal class ArxmlRef<T> : IARRef<T>
    {
        private readonly ArxmlDomain mDomain;
        private readonly XElement mElement;

        public ArxmlRef(ArxmlDomain domain, XElement element)
        {
            mDomain = domain;
            mElement = element;
        }

        public string Value
        {
            get { return mElement.Value.Trim(); }
        }

        public ReferrableType DestType
        {
            get { return (ReferrableType)ArxmlDomain.EnumValue(typeof(ReferrableType), (string)mElement.Attribute("DEST")); }
        }

        public IMetaObjectInstance Owner
        {
            get { return (IMetaObjectInstance)mDomain.Read(mElement, "Owner", typeof(IMetaObjectInstance)); }
        }

        public IMetaCollectionInstance<T> ObjectList
        {
            get
            {
                var items = new List<T>();
                object target = mDomain.Wrap(mDomain.Resolve(Value), typeof(T));
                if (target is T)
                {
                    items.Add((T)target);
                }
                return new ArxmlCollection<T>(items);
            }
        }
    }
}
