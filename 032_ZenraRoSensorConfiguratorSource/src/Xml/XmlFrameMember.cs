using System.Xml.Serialization;

namespace ZenraRo.SensorConfigurator.Source.Xml
{
    /// <summary>
    /// A signal of one direction of an I2C or SPI frame: the attributes and the scaling both write.
    /// </summary>
    public class XmlFrameMember
    {
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public uint lengthBits { get; set; }
        [XmlAttribute] public uint offsetBits { get; set; }
        [XmlAttribute] public double initialValue { get; set; }
        [XmlAttribute] public bool isConstant { get; set; }
        [XmlAttribute] public bool isSigned { get; set; }
        [XmlAttribute] public XmlBitOrders bitOrder { get; set; }

        public Scaling Scaling { get; set; }
    }
}
