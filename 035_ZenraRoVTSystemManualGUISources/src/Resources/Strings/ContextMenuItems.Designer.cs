namespace ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ContextMenuItems {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ContextMenuItems() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenraRo.VTSystem.ManualGUI.Resources.Strings.ContextMenuItems", typeof(ContextMenuItems).Assembly);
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
        ///   Looks up a localized string similar to AddRack12.
        /// </summary>
        internal static string AddRack12 {
            get {
                return ResourceManager.GetString("AddRack12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AddRack6.
        /// </summary>
        internal static string AddRack6 {
            get {
                return ResourceManager.GetString("AddRack6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EditCustomModule.
        /// </summary>
        internal static string EditCustomModule {
            get {
                return ResourceManager.GetString("EditCustomModule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to InsertCustomModule.
        /// </summary>
        internal static string InsertCustomModule {
            get {
                return ResourceManager.GetString("InsertCustomModule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RelayClose.
        /// </summary>
        internal static string RelayClose {
            get {
                return ResourceManager.GetString("RelayClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RelayOpen.
        /// </summary>
        internal static string RelayOpen {
            get {
                return ResourceManager.GetString("RelayOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RemoveCustomModule.
        /// </summary>
        internal static string RemoveCustomModule {
            get {
                return ResourceManager.GetString("RemoveCustomModule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RemoveRack.
        /// </summary>
        internal static string RemoveRack {
            get {
                return ResourceManager.GetString("RemoveRack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SwapSwitch_a.
        /// </summary>
        internal static string SwapSwitch_a {
            get {
                return ResourceManager.GetString("SwapSwitch_a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SwapSwitch_b.
        /// </summary>
        internal static string SwapSwitch_b {
            get {
                return ResourceManager.GetString("SwapSwitch_b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TwoStateSwitch_a.
        /// </summary>
        internal static string TwoStateSwitch_a {
            get {
                return ResourceManager.GetString("TwoStateSwitch_a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TwoStateSwitch_b.
        /// </summary>
        internal static string TwoStateSwitch_b {
            get {
                return ResourceManager.GetString("TwoStateSwitch_b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VT2516TriStateSwitch_a.
        /// </summary>
        internal static string VT2516TriStateSwitch_a {
            get {
                return ResourceManager.GetString("VT2516TriStateSwitch_a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VT2516TriStateSwitch_b.
        /// </summary>
        internal static string VT2516TriStateSwitch_b {
            get {
                return ResourceManager.GetString("VT2516TriStateSwitch_b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VT2516TriStateSwitch_c.
        /// </summary>
        internal static string VT2516TriStateSwitch_c {
            get {
                return ResourceManager.GetString("VT2516TriStateSwitch_c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VT6104ThreeStateSwitch_a.
        /// </summary>
        internal static string VT6104ThreeStateSwitch_a {
            get {
                return ResourceManager.GetString("VT6104ThreeStateSwitch_a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VT6104ThreeStateSwitch_b.
        /// </summary>
        internal static string VT6104ThreeStateSwitch_b {
            get {
                return ResourceManager.GetString("VT6104ThreeStateSwitch_b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VT6104ThreeStateSwitch_c.
        /// </summary>
        internal static string VT6104ThreeStateSwitch_c {
            get {
                return ResourceManager.GetString("VT6104ThreeStateSwitch_c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VT7001TriStateSwitch_a.
        /// </summary>
        internal static string VT7001TriStateSwitch_a {
            get {
                return ResourceManager.GetString("VT7001TriStateSwitch_a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VT7001TriStateSwitch_b.
        /// </summary>
        internal static string VT7001TriStateSwitch_b {
            get {
                return ResourceManager.GetString("VT7001TriStateSwitch_b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VT7001TriStateSwitch_c.
        /// </summary>
        internal static string VT7001TriStateSwitch_c {
            get {
                return ResourceManager.GetString("VT7001TriStateSwitch_c", resourceCulture);
            }
        }
    }
}
