/*
 * Exposes a settable integer scale angle with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyAgScaleAngle
    {
        int ScaleAngle { get; set; }
        string ScaleAngleHint { get; }
    }

}
