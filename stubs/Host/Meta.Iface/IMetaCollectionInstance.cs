// Stands in for the maker's meta model base (Meta.Iface) under the ARXML data server: a collection of model objects.
using System.Collections.Generic;

namespace Meta.Iface
{
    public interface IMetaCollectionInstance<out T> : IEnumerable<T>
    {
        int Count { get; }
        T this[int index] { get; }
    }
}
