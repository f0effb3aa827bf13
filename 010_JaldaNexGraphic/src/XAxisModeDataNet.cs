/*
 * Holds the x-axis mode settings with a signal list created in the constructor. The list's setter
 * is private, so callers can change its contents but cannot replace the list itself.
 */
using System.Collections.Generic;

namespace JaldaNex.Graphic
{
    public class XAxisModeDataNet
    {
        public XAxisModeDataNet()
        {
            Signals = new List<SignalNet>();
        }

        public List<SignalNet> Signals { get; private set; }

        public EnumXAxisMode XAxisMode { get; set; }
        public int SignalIndex { get; set; }
        public EnumXYModeOption XYModeOption { get; set; }
        public double DeleteEveryXSeconds { get; set; }
        public double ShowLastXSeconds { get; set; }
    }
}
