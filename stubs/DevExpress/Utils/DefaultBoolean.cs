// Stand-in for DevExpress.Utils.DefaultBoolean (third-party DevExpress).
namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True = 0,
        False = 1,
        Default = 2
    }
}
