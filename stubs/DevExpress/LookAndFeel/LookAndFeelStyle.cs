// Stand-in for DevExpress.LookAndFeel.LookAndFeelStyle (third-party DevExpress): the drawing style of a control.
// Stand-in for DevExpress.LookAndFeel.LookAndFeelStyle (third-party DevExpress): the paint style of a control.
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        Flat,
        UltraFlat,
        Style3D,
        Office2003,
        Skin
    }
}
