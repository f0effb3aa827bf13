// Stand-in for the host's property of a map object (namespace JaldaNex.Wlan).
using System;
using System.Globalization;

namespace JaldaNex.Wlan
{
    /// <summary>
    /// A property of a map object: id, value type, value.
    /// </summary>
    public class MapObjectProperty
    {
        public int PropertyId { get; set; }

        public MapPropertyType PropertyType { get; set; }

        public object Value { get; set; }

        public double GetValueAsDouble()
        {
            return Convert.ToDouble(Value, CultureInfo.InvariantCulture);
        }
    }
}
