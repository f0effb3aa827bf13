using System.Xml.Serialization;
using JaldaNex.Sensor.Interfaces;

namespace ZenraRo.SensorConfigurator.Source.Xml
{
    /// <summary>
    /// A master or slave of an I2C or SPI channel: its name and whether it is simulated.
    /// </summary>
    public class XmlSimulatedNode
    {
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public SimulationModes simulationMode { get; set; }
    }
}
