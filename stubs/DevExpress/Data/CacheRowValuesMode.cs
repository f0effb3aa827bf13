// Stand-in for DevExpress.Data.CacheRowValuesMode (third-party DevExpress).
namespace DevExpress.Data
{
    public enum CacheRowValuesMode
    {
        CacheAll,
        Disabled
    }
}
