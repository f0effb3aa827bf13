// Stand-in for DevExpress.Utils.HKeyPrefix (third-party DevExpress).
namespace DevExpress.Utils
{
    public enum HKeyPrefix
    {
        Default,
        None,
        Show,
        Hide
    }
}
