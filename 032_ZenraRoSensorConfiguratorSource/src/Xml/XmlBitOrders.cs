using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace ZenraRo.SensorConfigurator.Source.Xml
{
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public enum XmlBitOrders
    {

        /// <remarks/>
        LSB0,

        /// <remarks/>
        MSB0,
    }
}
