namespace ZenraRo.FBTypeLibGenerator {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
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
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenraRo.FBTypeLibGenerator.StringResources", typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AnswerTimeInvalidSide.
        /// </summary>
        internal static string AnswerTimeInvalidSide {
            get {
                return ResourceManager.GetString("AnswerTimeInvalidSide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AnswerTimeInvalidState.
        /// </summary>
        internal static string AnswerTimeInvalidState {
            get {
                return ResourceManager.GetString("AnswerTimeInvalidState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CallTimeInvalidState.
        /// </summary>
        internal static string CallTimeInvalidState {
            get {
                return ResourceManager.GetString("CallTimeInvalidState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DefaultAnswerInvalidSide.
        /// </summary>
        internal static string DefaultAnswerInvalidSide {
            get {
                return ResourceManager.GetString("DefaultAnswerInvalidSide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DefaultAnswerInvalidState.
        /// </summary>
        internal static string DefaultAnswerInvalidState {
            get {
                return ResourceManager.GetString("DefaultAnswerInvalidState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DeferAnswerInvalidSide.
        /// </summary>
        internal static string DeferAnswerInvalidSide {
            get {
                return ResourceManager.GetString("DeferAnswerInvalidSide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DeferAnswerInvalidState.
        /// </summary>
        internal static string DeferAnswerInvalidState {
            get {
                return ResourceManager.GetString("DeferAnswerInvalidState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EnforceReturnInvalidSide.
        /// </summary>
        internal static string EnforceReturnInvalidSide {
            get {
                return ResourceManager.GetString("EnforceReturnInvalidSide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EnforceReturnInvalidState.
        /// </summary>
        internal static string EnforceReturnInvalidState {
            get {
                return ResourceManager.GetString("EnforceReturnInvalidState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ProgressStatusCompiling.
        /// </summary>
        internal static string ProgressStatusCompiling {
            get {
                return ResourceManager.GetString("ProgressStatusCompiling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ProgressStatusDataTypes.
        /// </summary>
        internal static string ProgressStatusDataTypes {
            get {
                return ResourceManager.GetString("ProgressStatusDataTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ProgressStatusFinished.
        /// </summary>
        internal static string ProgressStatusFinished {
            get {
                return ResourceManager.GetString("ProgressStatusFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ProgressStatusGenerating.
        /// </summary>
        internal static string ProgressStatusGenerating {
            get {
                return ResourceManager.GetString("ProgressStatusGenerating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ProgressStatusInitializing.
        /// </summary>
        internal static string ProgressStatusInitializing {
            get {
                return ResourceManager.GetString("ProgressStatusInitializing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ProgressStatusPDUs.
        /// </summary>
        internal static string ProgressStatusPDUs {
            get {
                return ResourceManager.GetString("ProgressStatusPDUs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ProgressStatusParticipants.
        /// </summary>
        internal static string ProgressStatusParticipants {
            get {
                return ResourceManager.GetString("ProgressStatusParticipants", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ProgressStatusPrototypes.
        /// </summary>
        internal static string ProgressStatusPrototypes {
            get {
                return ResourceManager.GetString("ProgressStatusPrototypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ProgressStatusServices.
        /// </summary>
        internal static string ProgressStatusServices {
            get {
                return ResourceManager.GetString("ProgressStatusServices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ProgressStatusSignals.
        /// </summary>
        internal static string ProgressStatusSignals {
            get {
                return ResourceManager.GetString("ProgressStatusSignals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ReturnTimeInvalidState.
        /// </summary>
        internal static string ReturnTimeInvalidState {
            get {
                return ResourceManager.GetString("ReturnTimeInvalidState", resourceCulture);
            }
        }
    }
}
