/*
 * Exposes a settable float rotation with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyRotation
    {
        float Rotation { get; set; }
        string RotationHint { get; }
    }
}
