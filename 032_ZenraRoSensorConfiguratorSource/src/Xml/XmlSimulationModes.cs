namespace ZenraRo.SensorConfigurator.Source.Xml
{
    
    
    /// <remarks/>
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [global::System.SerializableAttribute()]
    public enum XmlSimulationModes {
        
        /// <remarks/>
        real,
        
        /// <remarks/>
        simulated,
        
        /// <remarks/>
        disabled,
    }
}
