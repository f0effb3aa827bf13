// Stand-in for DevExpress.XtraEditors.ImageLocation (third-party DevExpress): where a button shows its image.
namespace DevExpress.XtraEditors
{
    public enum ImageLocation
    {
        Default,
        TopCenter,
        TopLeft,
        TopRight,
        MiddleCenter,
        MiddleLeft,
        MiddleRight,
        BottomCenter,
        BottomLeft,
        BottomRight
    }
}
