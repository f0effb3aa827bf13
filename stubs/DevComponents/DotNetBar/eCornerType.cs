// Stand-in for DevComponents.DotNetBar.eCornerType (third-party DotNetBar).
namespace DevComponents.DotNetBar
{
    public enum eCornerType
    {
        Inherit,
        Square,
        Rounded
    }
}
