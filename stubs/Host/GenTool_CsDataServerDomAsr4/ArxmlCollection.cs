// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): a collection of model objects read from a file.
using System.Collections;
using System.Collections.Generic;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4
{
    internal class ArxmlCollection<T> : ISpecializedMetaCollectionInstance<T>
    {
        private readonly List<T> mItems;

        public ArxmlCollection(List<T> items)
        {
            mItems = items;
        }

        public int Count
        {
            get { return mItems.Count; }
        }

        public T this[int index]
        {
            get { return mItems[index]; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return mItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return mItems.GetEnumerator();
        }
    }
}
