// Stand-in for DevExpress.Utils.SerializableAppearanceObject (third-party DevExpress): an appearance stored in a designer.
namespace DevExpress.Utils
{
    public class SerializableAppearanceObject : AppearanceObject
    {
    }
}
