namespace ZenraRo.VTSystem.ManualGUI.Sources.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to DocTemplateCustom.
        /// </summary>
        internal static string DocTemplateCustom {
            get {
                return ResourceManager.GetString("DocTemplateCustom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateCustomCSV.
        /// </summary>
        internal static string DocTemplateCustomCSV {
            get {
                return ResourceManager.GetString("DocTemplateCustomCSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateRack.
        /// </summary>
        internal static string DocTemplateRack {
            get {
                return ResourceManager.GetString("DocTemplateRack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateSystem.
        /// </summary>
        internal static string DocTemplateSystem {
            get {
                return ResourceManager.GetString("DocTemplateSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT1004.
        /// </summary>
        internal static string DocTemplateVT1004 {
            get {
                return ResourceManager.GetString("DocTemplateVT1004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT1004csv.
        /// </summary>
        internal static string DocTemplateVT1004csv {
            get {
                return ResourceManager.GetString("DocTemplateVT1004csv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT2004.
        /// </summary>
        internal static string DocTemplateVT2004 {
            get {
                return ResourceManager.GetString("DocTemplateVT2004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT2004csv.
        /// </summary>
        internal static string DocTemplateVT2004csv {
            get {
                return ResourceManager.GetString("DocTemplateVT2004csv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT2516.
        /// </summary>
        internal static string DocTemplateVT2516 {
            get {
                return ResourceManager.GetString("DocTemplateVT2516", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT2516csv.
        /// </summary>
        internal static string DocTemplateVT2516csv {
            get {
                return ResourceManager.GetString("DocTemplateVT2516csv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT2710.
        /// </summary>
        internal static string DocTemplateVT2710 {
            get {
                return ResourceManager.GetString("DocTemplateVT2710", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT2710csv.
        /// </summary>
        internal static string DocTemplateVT2710csv {
            get {
                return ResourceManager.GetString("DocTemplateVT2710csv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT2816.
        /// </summary>
        internal static string DocTemplateVT2816 {
            get {
                return ResourceManager.GetString("DocTemplateVT2816", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT2816csv.
        /// </summary>
        internal static string DocTemplateVT2816csv {
            get {
                return ResourceManager.GetString("DocTemplateVT2816csv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT2820.
        /// </summary>
        internal static string DocTemplateVT2820 {
            get {
                return ResourceManager.GetString("DocTemplateVT2820", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT2820csv.
        /// </summary>
        internal static string DocTemplateVT2820csv {
            get {
                return ResourceManager.GetString("DocTemplateVT2820csv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT2832.
        /// </summary>
        internal static string DocTemplateVT2832 {
            get {
                return ResourceManager.GetString("DocTemplateVT2832", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT2832csv.
        /// </summary>
        internal static string DocTemplateVT2832csv {
            get {
                return ResourceManager.GetString("DocTemplateVT2832csv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT2848.
        /// </summary>
        internal static string DocTemplateVT2848 {
            get {
                return ResourceManager.GetString("DocTemplateVT2848", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT2848csv.
        /// </summary>
        internal static string DocTemplateVT2848csv {
            get {
                return ResourceManager.GetString("DocTemplateVT2848csv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT6104.
        /// </summary>
        internal static string DocTemplateVT6104 {
            get {
                return ResourceManager.GetString("DocTemplateVT6104", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT6104csv.
        /// </summary>
        internal static string DocTemplateVT6104csv {
            get {
                return ResourceManager.GetString("DocTemplateVT6104csv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT6204.
        /// </summary>
        internal static string DocTemplateVT6204 {
            get {
                return ResourceManager.GetString("DocTemplateVT6204", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT6204csv.
        /// </summary>
        internal static string DocTemplateVT6204csv {
            get {
                return ResourceManager.GetString("DocTemplateVT6204csv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT6306.
        /// </summary>
        internal static string DocTemplateVT6306 {
            get {
                return ResourceManager.GetString("DocTemplateVT6306", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT6306csv.
        /// </summary>
        internal static string DocTemplateVT6306csv {
            get {
                return ResourceManager.GetString("DocTemplateVT6306csv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT7001.
        /// </summary>
        internal static string DocTemplateVT7001 {
            get {
                return ResourceManager.GetString("DocTemplateVT7001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT7001csv.
        /// </summary>
        internal static string DocTemplateVT7001csv {
            get {
                return ResourceManager.GetString("DocTemplateVT7001csv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT7900.
        /// </summary>
        internal static string DocTemplateVT7900 {
            get {
                return ResourceManager.GetString("DocTemplateVT7900", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DocTemplateVT7900csv.
        /// </summary>
        internal static string DocTemplateVT7900csv {
            get {
                return ResourceManager.GetString("DocTemplateVT7900csv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IBB {
            get {
                object obj = ResourceManager.GetObject("IBB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IconApplyDefaultState {
            get {
                object obj = ResourceManager.GetObject("IconApplyDefaultState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IconApplyStartState {
            get {
                object obj = ResourceManager.GetObject("IconApplyStartState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IconArrange {
            get {
                object obj = ResourceManager.GetObject("IconArrange", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IconClearCodeWindow {
            get {
                object obj = ResourceManager.GetObject("IconClearCodeWindow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IconCode {
            get {
                object obj = ResourceManager.GetObject("IconCode", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IconCopy {
            get {
                object obj = ResourceManager.GetObject("IconCopy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IconDeleteStartState {
            get {
                object obj = ResourceManager.GetObject("IconDeleteStartState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IconGenerate {
            get {
                object obj = ResourceManager.GetObject("IconGenerate", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IconHelp {
            get {
                object obj = ResourceManager.GetObject("IconHelp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IconRedo {
            get {
                object obj = ResourceManager.GetObject("IconRedo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IconSaveStartState {
            get {
                object obj = ResourceManager.GetObject("IconSaveStartState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IconSettings {
            get {
                object obj = ResourceManager.GetObject("IconSettings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IconSwitchToBack {
            get {
                object obj = ResourceManager.GetObject("IconSwitchToBack", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IconSwitchToFront {
            get {
                object obj = ResourceManager.GetObject("IconSwitchToFront", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IconSwitchToSimple {
            get {
                object obj = ResourceManager.GetObject("IconSwitchToSimple", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IconUndo {
            get {
                object obj = ResourceManager.GetObject("IconUndo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IconWarning {
            get {
                object obj = ResourceManager.GetObject("IconWarning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IconZoomIn {
            get {
                object obj = ResourceManager.GetObject("IconZoomIn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IconZoomOut {
            get {
                object obj = ResourceManager.GetObject("IconZoomOut", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PDFEnumInfo.
        /// </summary>
        internal static string PDFEnumInfo {
            get {
                return ResourceManager.GetString("PDFEnumInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PDFHiddenProperties.
        /// </summary>
        internal static string PDFHiddenProperties {
            get {
                return ResourceManager.GetString("PDFHiddenProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PDFStartStateInfo.
        /// </summary>
        internal static string PDFStartStateInfo {
            get {
                return ResourceManager.GetString("PDFStartStateInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StartValDisabled {
            get {
                object obj = ResourceManager.GetObject("StartValDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StartValDisabledModified {
            get {
                object obj = ResourceManager.GetObject("StartValDisabledModified", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StartValEmpty {
            get {
                object obj = ResourceManager.GetObject("StartValEmpty", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StartValEnabled {
            get {
                object obj = ResourceManager.GetObject("StartValEnabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StartValEnabledModified {
            get {
                object obj = ResourceManager.GetObject("StartValEnabledModified", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StartValNone {
            get {
                object obj = ResourceManager.GetObject("StartValNone", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Vector {
            get {
                object obj = ResourceManager.GetObject("Vector", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
