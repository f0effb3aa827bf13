// Stand-in for the host's property of a map object (namespace JaldaNex.Wlan).
using System;
using System.Globalization;

namespace JaldaNex.Wlan
{
    /// <summary>
    /// A property of a map object: template property name, value type, value.
    /// </summary>
    public class MapObjectProperty
    {
        public string Name { get; set; }

        public MapPropertyType DataType { get; set; }

        public object Value { get; set; }

        public double GetValueAsDouble()
        {
            return Convert.ToDouble(Value, CultureInfo.InvariantCulture);
        }

        public int GetValueAsInt32()
        {
            return Convert.ToInt32(Value, CultureInfo.InvariantCulture);
        }

        public string GetValueAsString()
        {
            return Convert.ToString(Value, CultureInfo.InvariantCulture);
        }
    }
}
