/*
 * Settings holder for the diagram's display options. Every property is an auto-property at its
 * type's default until set, so the flags start false and the grid colors and tooltip width start
 * at zero.
 */
using JaldaNex.SharedUtilsNET;

namespace JaldaNex.Graphic
{
    public class DiagramDataNet
    {
        public DiagramDataNet()
        {
        }

        public bool IsGridShown { get; set; }
        public bool ShowMarkerBar { get; set; }
        public bool AreSamplesShown { get; set; }
        public bool AreSymbolicValuesShown { get; set; }
        public bool Emphasize { get; set; }
        public EnumSignalDisplayMode SignalDisplayMode { get; set; }
        public bool IsToolTipShown { get; set; }
        public int ToolTipMaxWidth { get; set; }
        public bool IsBackgroundWhite { get; set; }
        public int BlackGridColor { get; set; }
        public int WhiteGridColor { get; set; }
    }
}
