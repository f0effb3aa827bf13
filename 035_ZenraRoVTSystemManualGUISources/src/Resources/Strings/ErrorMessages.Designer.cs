namespace ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ErrorMessages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ErrorMessages() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenraRo.VTSystem.ManualGUI.Resources.Strings.ErrorMessages", typeof(ErrorMessages).Assembly);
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
        ///   Looks up a localized string similar to CodeGen.
        /// </summary>
        internal static string CodeGen {
            get {
                return ResourceManager.GetString("CodeGen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FunctionCallFailed.
        /// </summary>
        internal static string FunctionCallFailed {
            get {
                return ResourceManager.GetString("FunctionCallFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LoadControlTimeout.
        /// </summary>
        internal static string LoadControlTimeout {
            get {
                return ResourceManager.GetString("LoadControlTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MeasurementDuration.
        /// </summary>
        internal static string MeasurementDuration {
            get {
                return ResourceManager.GetString("MeasurementDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PwmThreshold.
        /// </summary>
        internal static string PwmThreshold {
            get {
                return ResourceManager.GetString("PwmThreshold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ResetMinMax.
        /// </summary>
        internal static string ResetMinMax {
            get {
                return ResourceManager.GetString("ResetMinMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SetOutputMask.
        /// </summary>
        internal static string SetOutputMask {
            get {
                return ResourceManager.GetString("SetOutputMask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SetOutputSource.
        /// </summary>
        internal static string SetOutputSource {
            get {
                return ResourceManager.GetString("SetOutputSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SetPWMRepeats.
        /// </summary>
        internal static string SetPWMRepeats {
            get {
                return ResourceManager.GetString("SetPWMRepeats", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SetPWMResistanceHigh.
        /// </summary>
        internal static string SetPWMResistanceHigh {
            get {
                return ResourceManager.GetString("SetPWMResistanceHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SetPWMResistanceLow.
        /// </summary>
        internal static string SetPWMResistanceLow {
            get {
                return ResourceManager.GetString("SetPWMResistanceLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SetPWMVoltageHigh.
        /// </summary>
        internal static string SetPWMVoltageHigh {
            get {
                return ResourceManager.GetString("SetPWMVoltageHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SetPWMVoltageLow.
        /// </summary>
        internal static string SetPWMVoltageLow {
            get {
                return ResourceManager.GetString("SetPWMVoltageLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SetThreshold.
        /// </summary>
        internal static string SetThreshold {
            get {
                return ResourceManager.GetString("SetThreshold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SetWFPause.
        /// </summary>
        internal static string SetWFPause {
            get {
                return ResourceManager.GetString("SetWFPause", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SetWFStartDelay.
        /// </summary>
        internal static string SetWFStartDelay {
            get {
                return ResourceManager.GetString("SetWFStartDelay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SetWFStartPoint.
        /// </summary>
        internal static string SetWFStartPoint {
            get {
                return ResourceManager.GetString("SetWFStartPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SetWFTimeIncrement.
        /// </summary>
        internal static string SetWFTimeIncrement {
            get {
                return ResourceManager.GetString("SetWFTimeIncrement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ValueOutOfBounds.
        /// </summary>
        internal static string ValueOutOfBounds {
            get {
                return ResourceManager.GetString("ValueOutOfBounds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waveform.
        /// </summary>
        internal static string Waveform {
            get {
                return ResourceManager.GetString("Waveform", resourceCulture);
            }
        }
    }
}
