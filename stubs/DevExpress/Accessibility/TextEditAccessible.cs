// Stand-in for DevExpress.Accessibility.TextEditAccessible (third-party DevExpress): the accessibility object of an editor.
namespace DevExpress.Accessibility
{
    public class TextEditAccessible : BaseEditAccessible
    {
    }
}
