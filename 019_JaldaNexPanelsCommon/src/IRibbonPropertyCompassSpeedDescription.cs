/*
 * Exposes a settable speed description string, its hint and a read-only enabled flag.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyCompassSpeedDescription
    {
        string SpeedDescription { get; set; }
        string SpeedDescriptionHint { get; }
        bool SpeedDescriptionEnabled { get; }
    }

}
