// Stand-in for the host's European road works warning application event (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// A road works warning.
    /// </summary>
    public class Car2xAppEvEURWW : Car2xAppEvEUBase
    {
    }
}
