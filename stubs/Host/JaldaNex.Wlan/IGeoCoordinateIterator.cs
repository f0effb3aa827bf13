// Stand-in for the host's iterator over the buffered positions of a station (namespace JaldaNex.Wlan).
using System;

namespace JaldaNex.Wlan
{
    /// <summary>
    /// Walks the buffered positions of a station.
    /// </summary>
    public interface IGeoCoordinateIterator : IDisposable
    {
        bool Next();

        SampledGeoCoordinate Current();
    }
}
