// Stand-in for the host's European emergency vehicle warning application event (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// A emergency vehicle warning.
    /// </summary>
    public class Car2xAppEvEUEmcyVehWarning : Car2xAppEvEUBase
    {
    }
}
