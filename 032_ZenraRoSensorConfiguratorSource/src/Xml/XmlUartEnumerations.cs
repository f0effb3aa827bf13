namespace ZenraRo.SensorConfigurator.Source.Xml
{
   /// <remarks/>
   [global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
   [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
   [global::System.SerializableAttribute()]
   public enum XmlUartOperationModes {
      
      /// <remarks/>
      RS232,
      
      /// <remarks/>
      custom,
   }
   
   /// <remarks/>
   [global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
   [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
   [global::System.SerializableAttribute()]
   public enum XmlUartParityModes {
      
      /// <remarks/>
      none,
      
      /// <remarks/>
      odd,
      
      /// <remarks/>
      even,
      
      /// <remarks/>
      mark,
      
      /// <remarks/>
      space,
   }
}
