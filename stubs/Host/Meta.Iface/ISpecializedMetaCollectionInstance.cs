// Stands in for the maker's meta model base (Meta.Iface) under the ARXML data server: a typed collection of model objects.
namespace Meta.Iface
{
    public interface ISpecializedMetaCollectionInstance<out T> : IMetaCollectionInstance<T>
    {
    }
}
