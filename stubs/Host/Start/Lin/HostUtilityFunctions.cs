// Host stand-in: the user interface helpers; the host's grid colours.
using System.Drawing;
using JaldaNex;

namespace HostStart.Lin
{
    /// <summary>
    /// The colours the host gives grids.
    /// </summary>
    public class HostUtilityFunctions : IUtilityFunctions
    {
        public Color GUIGridGetColorForGridLines()
        {
            return SystemColors.ControlLight;
        }

        public Color GUIGridGetBackgroundColorForEvenRows()
        {
            return Color.FromArgb(240, 244, 250);
        }
    }
}
