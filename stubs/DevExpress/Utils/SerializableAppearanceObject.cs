// Stand-in for DevExpress.Utils.SerializableAppearanceObject (third-party DevExpress): appearance settings a designer
// stores.
namespace DevExpress.Utils
{
    public class SerializableAppearanceObject : AppearanceObject
    {
    }
}
