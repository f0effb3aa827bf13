/*
 * Exposes a settable show-speed flag with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyCompassShowSpeed
    {
        bool ShowSpeed { get; set; }
        string ShowSpeedHint { get; }
    }

}
