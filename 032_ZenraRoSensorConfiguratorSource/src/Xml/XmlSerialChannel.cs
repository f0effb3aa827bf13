using System.Xml.Serialization;

namespace ZenraRo.SensorConfigurator.Source.Xml
{
    /// <summary>
    /// A channel of a serial protocol (UART, LVDS, RS485): the attributes of its character format.
    /// </summary>
    public class XmlSerialChannel
    {
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public uint baudrate { get; set; }
        [XmlAttribute] public uint numDataBits { get; set; }
        [XmlAttribute] public uint numStopBits { get; set; }
        [XmlAttribute] public XmlUartParityModes parityMode { get; set; }
    }
}
