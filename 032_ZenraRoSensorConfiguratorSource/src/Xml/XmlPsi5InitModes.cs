using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace ZenraRo.SensorConfigurator.Source.Xml
{
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public enum XmlPsi5InitModes
    {

        /// <remarks/>
        none,

        /// <remarks/>
        dataRange1x,

        /// <remarks/>
        powertrain2x,

        /// <remarks/>
        chassis2x,

        /// <remarks/>
        airbag2x,
    }
}
