// Stand-in for the host's registration of a configured geo coordinate at the buffer (namespace JaldaNex.Wlan).
using System;

namespace JaldaNex.Wlan
{
    /// <summary>
    /// A configured geo coordinate registered at the event buffer.
    /// </summary>
    public interface IGeoEventHost : IDisposable
    {
        IConfiguredGeoCoordinate ConfiguredNode { get; }
    }
}
