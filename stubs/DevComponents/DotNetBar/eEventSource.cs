// Stand-in for DevComponents.DotNetBar.eEventSource (third-party DotNetBar): what caused a change.
namespace DevComponents.DotNetBar
{
    public enum eEventSource
    {
        Code,
        Mouse,
        Keyboard
    }
}
