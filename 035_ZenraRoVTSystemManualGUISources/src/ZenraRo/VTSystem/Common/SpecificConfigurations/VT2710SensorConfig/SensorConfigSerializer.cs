/*
 * Turns an XML string back into a SensorConfig with XmlSerializer. Malformed XML throws
 * InvalidOperationException, and a null string makes StringReader throw ArgumentNullException.
 */
using System.IO;
using System.Xml.Serialization;

namespace ZenraRo.VTSystem.Common.SpecificConfigurations.VT2710SensorConfig
{
    public static class SensorConfigSerializer
    {
        public static SensorConfig Deserialize(string serialized)
        {
            using (var reader = new StringReader(serialized))
            {
                return (SensorConfig)new XmlSerializer(typeof(SensorConfig)).Deserialize(reader);
            }
        }
    }
}
