// Stand-in for DevExpress.Utils.Trimming (third-party DevExpress): how a text that does not fit is cut.
namespace DevExpress.Utils
{
    public enum Trimming
    {
        Default,
        None,
        EllipsisPath,
    }
}
