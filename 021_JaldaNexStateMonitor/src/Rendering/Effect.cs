/*
 * Names the Glow and Shadow effects that IForegroundCanvas.SetEffect switches per owner.
 */
namespace JaldaNex.StateMonitor.Rendering
{
    enum Effect { Glow, Shadow };
}
