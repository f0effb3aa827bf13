// The image resource class of this part (its designer file was missing); images are blank placeholders.
namespace ZenraRo.SensorConfigurator.Resources.Images {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Images {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Images() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ZenraRo.SensorConfigurator.Resources.Images.Images", typeof(Images).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Drawing.Bitmap ArrowLeft {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ArrowLeft")));
            }
        }
        
        internal static global::System.Drawing.Bitmap ArrowRight {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ArrowRight")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Channel {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Channel")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Ecu {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Ecu")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Error {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Error")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Export {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Export")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Frame {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Frame")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Import {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Import")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Information {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Information")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Network {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Network")));
            }
        }
        
        internal static global::System.Drawing.Bitmap NoDragDrop {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("NoDragDrop")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Sensor {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Sensor")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Signal {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Signal")));
            }
        }
        
        internal static global::System.Drawing.Bitmap SignalGroup {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("SignalGroup")));
            }
        }
        
        internal static global::System.Drawing.Bitmap SlowSignal {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("SlowSignal")));
            }
        }
        
        internal static global::System.Drawing.Bitmap TimeSlot {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("TimeSlot")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Warning {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Warning")));
            }
        }
        
        internal static global::System.Drawing.Bitmap copy {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("copy")));
            }
        }
        
        internal static global::System.Drawing.Bitmap delete {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("delete")));
            }
        }
        
        internal static global::System.Drawing.Bitmap modeDisabled {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("modeDisabled")));
            }
        }
        
        internal static global::System.Drawing.Bitmap modeOffline {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("modeOffline")));
            }
        }
        
        internal static global::System.Drawing.Bitmap modeOnline {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("modeOnline")));
            }
        }
        
        internal static global::System.Drawing.Bitmap paste {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("paste")));
            }
        }
        
        internal static global::System.Drawing.Bitmap TT_CycleTime {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("TT_CycleTime")));
            }
        }
        
        internal static global::System.Drawing.Bitmap TT_FrameStart {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("TT_FrameStart")));
            }
        }
        
        internal static global::System.Drawing.Bitmap TT_IdleCurrent {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("TT_IdleCurrent")));
            }
        }
        
        internal static global::System.Drawing.Bitmap TT_SENT_LowTicks {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("TT_SENT_LowTicks")));
            }
        }
        
        internal static global::System.Drawing.Bitmap TT_SendCurrent {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("TT_SendCurrent")));
            }
        }
        
        internal static global::System.Drawing.Bitmap TT_SensorStartDelay {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("TT_SensorStartDelay")));
            }
        }
        
        internal static global::System.Drawing.Bitmap TT_SlotLength {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("TT_SlotLength")));
            }
        }
        
        internal static global::System.Drawing.Bitmap TT_SlotStartTime {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("TT_SlotStartTime")));
            }
        }
        
        internal static global::System.Drawing.Bitmap TT_SupplyVoltageTriggerLevel {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("TT_SupplyVoltageTriggerLevel")));
            }
        }
        
        internal static global::System.Drawing.Bitmap TT_SyncVoltageTriggerLevel {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("TT_SyncVoltageTriggerLevel")));
            }
        }
        
        internal static global::System.Drawing.Icon SensorIcon {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("SensorIcon")));
            }
        }
    }
}
