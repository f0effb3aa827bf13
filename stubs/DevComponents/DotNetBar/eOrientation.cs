// Stand-in for DevComponents.DotNetBar.eOrientation (third-party DotNetBar).
namespace DevComponents.DotNetBar
{
    public enum eOrientation
    {
        Horizontal,
        Vertical
    }
}
