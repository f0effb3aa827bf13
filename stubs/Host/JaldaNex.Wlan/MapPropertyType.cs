// Stand-in for the host's value types of a map object property (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// The value types of a map object property.
    /// </summary>
    public enum MapPropertyType
    {
        Double = 0,
        Int = 1,
        String = 2
    }
}
