// Stand-in for the host's map object that CAPL draws (namespace JaldaNex.Wlan).
using System.Collections.Generic;

namespace JaldaNex.Wlan
{
    /// <summary>
    /// An object a CAPL program put on the map: template type, handle, properties, delete flag.
    /// </summary>
    public class MapObject
    {
        public MapObject()
        {
            Properties = new List<MapObjectProperty>();
        }

        public long Handle { get; set; }

        public int ObjectType { get; set; }

        public bool Delete { get; set; }

        public List<MapObjectProperty> Properties { get; private set; }
    }
}
