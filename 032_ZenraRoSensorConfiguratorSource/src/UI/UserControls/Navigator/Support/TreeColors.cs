/*
 * Picks the text colour for a disabled tree node: WhiteSmoke when selected and focused, DimGray
 * when selected only, DarkGray otherwise.
 */
using System.Drawing;

namespace ZenraRo.SensorConfigurator.Source.UI.UserControls.Navigator.Support
{
    internal class TreeColors
    {
        public static Color GetDisabledNodeTextColor(bool isSelected, bool isFocused)
        {
            if (isSelected)
            {
                return isFocused ? Color.WhiteSmoke : Color.DimGray;
            }
            return Color.DarkGray;
        }
    }
}
