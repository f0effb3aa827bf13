// Stand-in for the host's geo event buffer (namespace JaldaNex.Wlan): the station positions, map objects and
// application events the measurement delivered.
using System;
using System.Collections.Generic;

namespace JaldaNex.Wlan
{
    /// <summary>
    /// The buffer of geo events a map window reads.
    /// </summary>
    public interface IGeoEventBuffer
    {
        event EventHandler<GeoAddressArgs> NewGeoNetworkingAddressSeen;

        IGeoEventHost AddConfiguredGeoCoordinate(IConfiguredGeoCoordinate configuredGeoCoordinate);

        void RemoveConfiguredGeoCoordinate(IGeoEventHost host);

        IDictionary<IGeoEventHost, List<SampledGeoCoordinate>> GetNewEventsAndFlush(out long currentTime);

        ICollection<MapObject> GetNewMapObjectEvents();

        void FlushMapObjects();

        IList<MapObject> GetSyncedMapObjects(HashSet<long> handles, long time);

        IList<Car2xApplicationEvent> GetSyncedAppEvents(HashSet<long> appEventIds, long time, IWlanApplication application);

        IGeoCoordinateIterator CreateSystemBufferCoordinateIterator(IGeoEventHost host, long time, bool forward, bool inclusive);
    }
}
