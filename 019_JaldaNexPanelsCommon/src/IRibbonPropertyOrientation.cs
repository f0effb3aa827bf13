/*
 * Exposes a settable Windows Forms Orientation, a read-only image-with-scale flag and a hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyOrientation
    {
        System.Windows.Forms.Orientation Orientation { get; set; }
        bool ImageWithScale { get; }
        string OrientationHint { get; }
    }
}
