// Stand-in for DevExpress.Utils.ToolTipIconType (third-party DevExpress).
namespace DevExpress.Utils
{
    public enum ToolTipIconType
    {
        None,
        Application,
        Asterisk,
        Error,
        Exclamation,
        Hand,
        Information,
        Question,
        Warning,
        WindLogo
    }
}
