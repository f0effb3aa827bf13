// Stand-in for DevExpress.XtraTreeList.Data.UnboundColumnType (third-party DevExpress): the value type of an unbound column.
namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType
    {
        Bound,
        Integer,
        Decimal,
        DateTime,
        String,
        Boolean,
        Object
    }
}
