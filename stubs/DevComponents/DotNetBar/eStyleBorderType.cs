// Stand-in for DevComponents.DotNetBar.eStyleBorderType (third-party DotNetBar).
namespace DevComponents.DotNetBar
{
    public enum eStyleBorderType
    {
        None,
        Solid
    }
}
