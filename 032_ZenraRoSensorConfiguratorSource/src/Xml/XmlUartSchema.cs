using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZenraRo.SensorConfigurator.Source.Xml
{
    /// <summary>
    /// UART section of the configuration file.
    /// </summary>
    public class Uart
    {
        [XmlElement("UartChannel")]
        public List<UartUartChannel> UartChannel { get; set; } = new List<UartUartChannel>();
    }

    public class UartUartChannel
    {
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public uint baudrate { get; set; }
        [XmlAttribute] public uint numDataBits { get; set; }
        [XmlAttribute] public uint numStopBits { get; set; }
        [XmlAttribute] public XmlUartParityModes parityMode { get; set; }
        [XmlAttribute] public double highLevelVoltageV { get; set; }
        [XmlAttribute] public XmlUartOperationModes operationMode { get; set; }
    }
}
