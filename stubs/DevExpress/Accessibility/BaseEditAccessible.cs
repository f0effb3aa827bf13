// Stand-in for DevExpress.Accessibility.BaseEditAccessible (third-party DevExpress): the accessibility object of an editor.
namespace DevExpress.Accessibility
{
    public class BaseEditAccessible : System.Windows.Forms.AccessibleObject
    {
    }
}
