/*
 * Carries the display state of one pin. DisplayString is Name alone when ModeString is null or
 * empty, otherwise Name followed by ModeString in parentheses; "PIN1" and "out" give "PIN1 (out)".
 */
using JaldaNex.IO.View.VectorGraphics.Common;
using JaldaNex.IO.View.VectorGraphics.Common.Primitives;

namespace JaldaNex.IO.View.VectorGraphics {
    class PinDrawingInfo {
        public bool IsActive { get; set; }
        public bool IsUsed { get; set; }
        public string ModeString { get; set; }
        public string Name { get; set; }
        public IOMode Mode { get; set; }
        public string DisplayString {
            get {
                if (string.IsNullOrEmpty(ModeString))
                    return Name;

                return Name + " (" + ModeString + ")";
            }
        }
    }
}
