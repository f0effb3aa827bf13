/*
 * Maps the RS485 section of the configuration XML, where each Rs485Channel element becomes one
 * channel with serial format attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZenraRo.SensorConfigurator.Source.Xml.XmlSchema
{
    /// <summary>
    /// RS485 section of the configuration file.
    /// </summary>
    public class Rs485
    {
        /// <summary>
        /// Channels appear as repeated Rs485Channel elements with no wrapper, and the list starts
        /// empty so a section without channels yields no null.
        /// </summary>
        [XmlElement("Rs485Channel")]
        public List<Rs485Rs485Channel> Rs485Channel { get; set; } = new List<Rs485Rs485Channel>();
    }

    /// <summary>
    /// Adds nothing to XmlSerialChannel; it only gives RS485 channels a type of their own.
    /// </summary>
    public class Rs485Rs485Channel : XmlSerialChannel
    {
    }
}
