/*
 * Exposes a settable NeedleShapes value with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyNeedleShape
    {
        NeedleShapes NeedleShape {get; set;}
        string NeedleShapeHint { get; }
    }
}
