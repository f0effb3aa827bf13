// Stand-in for DevExpress.Accessibility.CheckEditAccessible (third-party DevExpress): the accessibility object of an editor.
namespace DevExpress.Accessibility
{
    public class CheckEditAccessible : BaseEditAccessible
    {
    }
}
