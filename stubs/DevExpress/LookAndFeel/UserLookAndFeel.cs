// Stand-in for DevExpress.LookAndFeel.UserLookAndFeel (third-party DevExpress): the skin settings of a control (kept,
// not applied; the stand-in draws in the Windows look).
namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public string SkinName { get; set; } = "";
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
        public LookAndFeelStyle Style { get; set; }
    }
}
