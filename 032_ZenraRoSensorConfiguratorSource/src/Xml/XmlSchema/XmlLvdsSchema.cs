using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZenraRo.SensorConfigurator.Source.Xml.XmlSchema
{
    /// <summary>
    /// LVDS section of the configuration file.
    /// </summary>
    public class Lvds
    {
        [XmlElement("LvdsChannel")]
        public List<LvdsLvdsChannel> LvdsChannel { get; set; } = new List<LvdsLvdsChannel>();
    }

    public class LvdsLvdsChannel : XmlSerialChannel
    {
    }
}
