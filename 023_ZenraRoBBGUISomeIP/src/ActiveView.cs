/*
 * Names the two views that can be active: COFEPs and NetworkSettings.
 */
namespace ZenraRo.BBGUI.SomeIP
{
    internal enum ActiveView
    {
        COFEPs,
        NetworkSettings
    }
}
