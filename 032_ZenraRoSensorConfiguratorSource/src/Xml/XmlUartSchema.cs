/*
 * Maps the UART part of the configuration file for XmlSerializer as repeated UartChannel elements,
 * each adding a voltage level and an operation mode attribute to the members of XmlSerialChannel.
 */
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

    public class UartUartChannel : XmlSerialChannel
    {
        [XmlAttribute] public double highLevelVoltageV { get; set; }
        [XmlAttribute] public XmlUartOperationModes operationMode { get; set; }
    }
}
