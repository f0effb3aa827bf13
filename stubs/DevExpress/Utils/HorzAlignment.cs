// Stand-in for DevExpress.Utils.HorzAlignment (third-party DevExpress).
namespace DevExpress.Utils
{
    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }
}
