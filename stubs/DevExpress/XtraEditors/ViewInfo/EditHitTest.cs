// Stand-in for DevExpress.XtraEditors.ViewInfo.EditHitTest (third-party DevExpress): what a point in an editor hits.
namespace DevExpress.XtraEditors.ViewInfo
{
    public enum EditHitTest
    {
        None,
        MaskBox,
        Button,
        FixedButton,
        SpinUpButton,
        SpinDownButton,
        GlyphButton,
        Glyph
    }
}
