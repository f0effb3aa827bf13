using System.IO;
using System.Xml.Serialization;

namespace ZenraRo.SensorConfigurator.Source.Xml
{
    /// <summary>
    /// Root of the sensor configuration XML file: name, comment and one section per protocol.
    /// </summary>
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class SensorConfiguration
    {
        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public string comment { get; set; }

        public Psi5 Psi5 { get; set; } = new Psi5();
        public Sent Sent { get; set; } = new Sent();
        public Spi Spi { get; set; } = new Spi();
        public XmlSchema.I2C I2C { get; set; } = new XmlSchema.I2C();
        public XmlSchema.Lvds Lvds { get; set; } = new XmlSchema.Lvds();
        public XmlSchema.Rs485 Rs485 { get; set; } = new XmlSchema.Rs485();
        public Uart Uart { get; set; } = new Uart();

        private static readonly XmlSerializer sSerializer = new XmlSerializer(typeof(SensorConfiguration));

        /// <summary>
        /// Reads a configuration from the XML text.
        /// </summary>
        public static SensorConfiguration Deserialize(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (SensorConfiguration)sSerializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Reads a configuration from an XML file.
        /// </summary>
        public static SensorConfiguration LoadFromFile(string fileName)
        {
            return Deserialize(File.ReadAllText(fileName));
        }

        /// <summary>
        /// Writes the configuration to an XML file, overwriting it.
        /// </summary>
        public void SaveToFile(string fileName)
        {
            using (var writer = new StreamWriter(fileName, false))
            {
                sSerializer.Serialize(writer, this);
            }
        }
    }

    /// <summary>
    /// Linear scaling of a signal's raw value.
    /// </summary>
    public class Scaling
    {
        [XmlAttribute]
        public double factor { get; set; }

        [XmlIgnore]
        public bool factorSpecified { get; set; }

        [XmlAttribute]
        public double offset { get; set; }

        [XmlIgnore]
        public bool offsetSpecified { get; set; }

        [XmlAttribute]
        public string unit { get; set; }
    }

    /// <summary>
    /// Stimulation of a signal from a data file.
    /// </summary>
    public class SimulationData
    {
        [XmlAttribute]
        public bool useFile { get; set; }

        [XmlAttribute]
        public string fileName { get; set; }
    }
}
