// Stand-in for DevComponents.DotNetBar.eDotNetBarStyle (third-party DotNetBar).
namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle
    {
        OfficeXP,
        Office2003,
        Office2007,
        VS2005
    }
}
