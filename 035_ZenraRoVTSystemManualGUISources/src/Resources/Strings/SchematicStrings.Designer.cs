namespace ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SchematicStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal SchematicStrings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenraRo.VTSystem.ManualGUI.Resources.Strings.SchematicStrings", typeof(SchematicStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AGND.
        /// </summary>
        internal static string AGND {
            get {
                return ResourceManager.GetString("AGND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BusBar1A.
        /// </summary>
        internal static string BusBar1A {
            get {
                return ResourceManager.GetString("BusBar1A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BusBar1B.
        /// </summary>
        internal static string BusBar1B {
            get {
                return ResourceManager.GetString("BusBar1B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BusBar2A.
        /// </summary>
        internal static string BusBar2A {
            get {
                return ResourceManager.GetString("BusBar2A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BusBar2B.
        /// </summary>
        internal static string BusBar2B {
            get {
                return ResourceManager.GetString("BusBar2B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BusBarA.
        /// </summary>
        internal static string BusBarA {
            get {
                return ResourceManager.GetString("BusBarA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BusBarB.
        /// </summary>
        internal static string BusBarB {
            get {
                return ResourceManager.GetString("BusBarB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel.
        /// </summary>
        internal static string Channel {
            get {
                return ResourceManager.GetString("Channel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DGND.
        /// </summary>
        internal static string DGND {
            get {
                return ResourceManager.GetString("DGND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ECUGND.
        /// </summary>
        internal static string ECUGND {
            get {
                return ResourceManager.GetString("ECUGND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ECUGNDProbe.
        /// </summary>
        internal static string ECUGNDProbe {
            get {
                return ResourceManager.GetString("ECUGNDProbe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ECUVbatt.
        /// </summary>
        internal static string ECUVbatt {
            get {
                return ResourceManager.GetString("ECUVbatt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ECUVbattProbe.
        /// </summary>
        internal static string ECUVbattProbe {
            get {
                return ResourceManager.GetString("ECUVbattProbe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fuse200mA.
        /// </summary>
        internal static string Fuse200mA {
            get {
                return ResourceManager.GetString("Fuse200mA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GND.
        /// </summary>
        internal static string GND {
            get {
                return ResourceManager.GetString("GND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Polyfuse200mA.
        /// </summary>
        internal static string Polyfuse200mA {
            get {
                return ResourceManager.GetString("Polyfuse200mA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Polyfuse4A.
        /// </summary>
        internal static string Polyfuse4A {
            get {
                return ResourceManager.GetString("Polyfuse4A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Polyfuse5A.
        /// </summary>
        internal static string Polyfuse5A {
            get {
                return ResourceManager.GetString("Polyfuse5A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Polyfuse7A.
        /// </summary>
        internal static string Polyfuse7A {
            get {
                return ResourceManager.GetString("Polyfuse7A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Polyfuse900mA.
        /// </summary>
        internal static string Polyfuse900mA {
            get {
                return ResourceManager.GetString("Polyfuse900mA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Res486.
        /// </summary>
        internal static string Res486 {
            get {
                return ResourceManager.GetString("Res486", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ShortCircuit.
        /// </summary>
        internal static string ShortCircuit {
            get {
                return ResourceManager.GetString("ShortCircuit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shunt.
        /// </summary>
        internal static string Shunt {
            get {
                return ResourceManager.GetString("Shunt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VBatt.
        /// </summary>
        internal static string VBatt {
            get {
                return ResourceManager.GetString("VBatt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VBattVext.
        /// </summary>
        internal static string VBattVext {
            get {
                return ResourceManager.GetString("VBattVext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VT1004ElectronicLoad.
        /// </summary>
        internal static string VT1004ElectronicLoad {
            get {
                return ResourceManager.GetString("VT1004ElectronicLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VT1004LowPass.
        /// </summary>
        internal static string VT1004LowPass {
            get {
                return ResourceManager.GetString("VT1004LowPass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VT1004PWMMeasurement.
        /// </summary>
        internal static string VT1004PWMMeasurement {
            get {
                return ResourceManager.GetString("VT1004PWMMeasurement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VT1004PWMThreshold.
        /// </summary>
        internal static string VT1004PWMThreshold {
            get {
                return ResourceManager.GetString("VT1004PWMThreshold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VT2004DecadeResistor.
        /// </summary>
        internal static string VT2004DecadeResistor {
            get {
                return ResourceManager.GetString("VT2004DecadeResistor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VT2004VoltageStimulus.
        /// </summary>
        internal static string VT2004VoltageStimulus {
            get {
                return ResourceManager.GetString("VT2004VoltageStimulus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VT2516PWMMeasurement.
        /// </summary>
        internal static string VT2516PWMMeasurement {
            get {
                return ResourceManager.GetString("VT2516PWMMeasurement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VT2516PWMMeasurementOnly.
        /// </summary>
        internal static string VT2516PWMMeasurementOnly {
            get {
                return ResourceManager.GetString("VT2516PWMMeasurementOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VT2516PWMThreshold.
        /// </summary>
        internal static string VT2516PWMThreshold {
            get {
                return ResourceManager.GetString("VT2516PWMThreshold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VT7001PowerSupply1.
        /// </summary>
        internal static string VT7001PowerSupply1 {
            get {
                return ResourceManager.GetString("VT7001PowerSupply1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VT7001PowerSupply2.
        /// </summary>
        internal static string VT7001PowerSupply2 {
            get {
                return ResourceManager.GetString("VT7001PowerSupply2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VT7001PowerSupplyInt.
        /// </summary>
        internal static string VT7001PowerSupplyInt {
            get {
                return ResourceManager.GetString("VT7001PowerSupplyInt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VoltageMeasurement.
        /// </summary>
        internal static string VoltageMeasurement {
            get {
                return ResourceManager.GetString("VoltageMeasurement", resourceCulture);
            }
        }
    }
}
