// Stand-in for DevExpress.Accessibility.PopupEditAccessible (third-party DevExpress): the accessibility object of an editor.
namespace DevExpress.Accessibility
{
    public class PopupEditAccessible : BaseEditAccessible
    {
    }
}
