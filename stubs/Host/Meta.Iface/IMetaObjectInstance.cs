// Stands in for the maker's meta model base (Meta.Iface) under the ARXML data server: an object of the model and its owner.
namespace Meta.Iface
{
    public interface IMetaObjectInstance
    {
        IMetaObjectInstance Owner { get; }
    }
}
