// Stand-in for DevComponents.DotNetBar.eEventSource (third-party DotNetBar): what caused a change (code or the mouse).
namespace DevComponents.DotNetBar
{
    public enum eEventSource
    {
        Code,
        Mouse
    }
}
