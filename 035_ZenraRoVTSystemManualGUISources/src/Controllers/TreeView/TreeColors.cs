/*
 * Chooses the text color for a disabled tree node based on whether it is selected and focused.
 */
using System.Drawing;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controllers.TreeView
{
    internal class TreeColors
    {
        public static Color GetDisabledNodeTextColor(bool isSelected, bool isFocused)
        {
            if (isSelected)
            {
                return isFocused == false ? Color.DimGray : Color.WhiteSmoke;
            }
            else
            {
                // Unselected nodes ignore focus and always use Gray.
                return Color.Gray;
            }
        }
    }
}
