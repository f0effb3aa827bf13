namespace JaldaNex.Graphic.ConfigurationDialog {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal StringResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JaldaNex.Graphic.ConfigurationDialog.StringResources", typeof(StringResources).Assembly);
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
        ///   Looks up a localized string similar to CommonAxis.
        /// </summary>
        internal static string CommonAxis {
            get {
                return ResourceManager.GetString("CommonAxis", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DialogTitle.
        /// </summary>
        internal static string DialogTitle {
            get {
                return ResourceManager.GetString("DialogTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Err_AbsTimeParse.
        /// </summary>
        internal static string Err_AbsTimeParse {
            get {
                return ResourceManager.GetString("Err_AbsTimeParse", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Err_LongTimeParse.
        /// </summary>
        internal static string Err_LongTimeParse {
            get {
                return ResourceManager.GetString("Err_LongTimeParse", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Err_MinInterval.
        /// </summary>
        internal static string Err_MinInterval {
            get {
                return ResourceManager.GetString("Err_MinInterval", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Err_NoXSignalSelected.
        /// </summary>
        internal static string Err_NoXSignalSelected {
            get {
                return ResourceManager.GetString("Err_NoXSignalSelected", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Err_SecondsParse.
        /// </summary>
        internal static string Err_SecondsParse {
            get {
                return ResourceManager.GetString("Err_SecondsParse", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Err_TimeRange.
        /// </summary>
        internal static string Err_TimeRange {
            get {
                return ResourceManager.GetString("Err_TimeRange", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to InvalidInput.
        /// </summary>
        internal static string InvalidInput {
            get {
                return ResourceManager.GetString("InvalidInput", resourceCulture);
            }
        }
    }
}
