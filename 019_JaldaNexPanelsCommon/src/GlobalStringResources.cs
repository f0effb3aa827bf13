/*
 * Gives typed, static access to the assembly's localized strings. Every property asks one shared
 * ResourceManager for the string under its own key, using the culture held in Culture. All lookups
 * therefore go through the same manager and the same culture setting. The internal constructor is
 * unused by the members shown, which are all static.
 */
namespace JaldaNex.Panels.Common {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class GlobalStringResources {
        
        /// <summary>
        /// Created on first use by the ResourceManager getter and kept for the life of the process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null by default, which makes the manager use the calling thread's current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal GlobalStringResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource name in this assembly.
                    // Otherwise the first lookup throws MissingManifestResourceException.
                    resourceMan = new global::System.Resources.ResourceManager("JaldaNex.Panels.Common.GlobalStringResources", typeof(GlobalStringResources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // A culture set here overrides the UI culture for every property below, process-wide,
            // because the field is static.
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each read looks the string up again, so a change of Culture or UI culture shows on the
        /// next read. A key absent at every culture level gives null.
        /// </summary>
        internal static string InvalidArrayIndices {
            get {
                return ResourceManager.GetString("InvalidArrayIndices", resourceCulture);
            }
        }

        internal static string InvalidDataType_Part1 {
            get {
                return ResourceManager.GetString("InvalidDataType_Part1", resourceCulture);
            }
        }

        internal static string MultiSymbolDialogCaptionDelete {
            get {
                return ResourceManager.GetString("MultiSymbolDialogCaptionDelete", resourceCulture);
            }
        }

        internal static string MultiSymbolDialogCaptionSelect {
            get {
                return ResourceManager.GetString("MultiSymbolDialogCaptionSelect", resourceCulture);
            }
        }

        internal static string MultiSymbolDialogHeaderDelete {
            get {
                return ResourceManager.GetString("MultiSymbolDialogHeaderDelete", resourceCulture);
            }
        }

        internal static string MultiSymbolDialogHeaderSelect {
            get {
                return ResourceManager.GetString("MultiSymbolDialogHeaderSelect", resourceCulture);
            }
        }

        internal static string Serialization {
            get {
                return ResourceManager.GetString("Serialization", resourceCulture);
            }
        }

        internal static string SerializationMsg {
            get {
                return ResourceManager.GetString("SerializationMsg", resourceCulture);
            }
        }

        internal static string SerializationMsgWithControlName {
            get {
                return ResourceManager.GetString("SerializationMsgWithControlName", resourceCulture);
            }
        }

        internal static string UndefinedCommunicationObjectValue {
            get {
                return ResourceManager.GetString("UndefinedCommunicationObjectValue", resourceCulture);
            }
        }

        internal static string UndefinedEnvironmentVariable {
            get {
                return ResourceManager.GetString("UndefinedEnvironmentVariable", resourceCulture);
            }
        }

        internal static string UndefinedLabel {
            get {
                return ResourceManager.GetString("UndefinedLabel", resourceCulture);
            }
        }

        internal static string UndefinedServiceSignal {
            get {
                return ResourceManager.GetString("UndefinedServiceSignal", resourceCulture);
            }
        }

        internal static string UndefinedSignal {
            get {
                return ResourceManager.GetString("UndefinedSignal", resourceCulture);
            }
        }

        internal static string UndefinedSymbol {
            get {
                return ResourceManager.GetString("UndefinedSymbol", resourceCulture);
            }
        }

        internal static string UndefinedSymbolType {
            get {
                return ResourceManager.GetString("UndefinedSymbolType", resourceCulture);
            }
        }

        internal static string UndefinedSystemVariable {
            get {
                return ResourceManager.GetString("UndefinedSystemVariable", resourceCulture);
            }
        }

        internal static string UndefinedSystemVariableMember {
            get {
                return ResourceManager.GetString("UndefinedSystemVariableMember", resourceCulture);
            }
        }

        /// <summary>
        /// Lookups fall back through the standard ResourceManager chain: the specific culture, then
        /// its neutral culture, then the assembly's default resources.
        /// </summary>
        internal static string UnknownSymbolType {
            get {
                return ResourceManager.GetString("UnknownSymbolType", resourceCulture);
            }
        }
    }
}
