// Stand-in for DevComponents.DotNetBar.eButtonColor (third-party DotNetBar): the button colour tables the callers name.
namespace DevComponents.DotNetBar
{
    public enum eButtonColor
    {
        Flat,
        OrangeWithBackground,
        Blue,
        Office2007WithBackground
    }
}
