namespace ZenraRo.SensorConfigurator.Source.Xml
{
   /// <remarks/>
   [global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
   [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
   [global::System.SerializableAttribute()]
   public enum XmlSpiBitOrders {
      
      /// <remarks/>
      msbFirst,
      
      /// <remarks/>
      lsbFirst,
   }
   
   /// <remarks/>
   [global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
   [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
   [global::System.SerializableAttribute()]
   public enum XmlSpiChipSelectModes {
      
      /// <remarks/>
      lowActive,
      
      /// <remarks/>
      highActive,
   }
   
   /// <remarks/>
   [global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
   [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
   [global::System.SerializableAttribute()]
   public enum XmlSpiClockPhases {
      
      /// <remarks/>
      firstEdge,
      
      /// <remarks/>
      secondEdge,
   }
   
   /// <remarks/>
   [global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
   [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
   [global::System.SerializableAttribute()]
   public enum XmlSpiClockPolarities {
      
      /// <remarks/>
      idleLow,
      
      /// <remarks/>
      idleHigh,
   }
   
   /// <remarks/>
   [global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
   [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
   [global::System.SerializableAttribute()]
   public enum XmlSpiDecoderPhaseBehaviors {
      
      /// <remarks/>
      previousAddressData,
      
      /// <remarks/>
      fixedPattern,
   }
   
   /// <remarks/>
   [global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
   [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
   [global::System.SerializableAttribute()]
   public enum XmlSpiOperationModes {
      
      /// <remarks/>
      streaming,
      
      /// <remarks/>
      decoder,
   }
}
