/*
 * Chooses the text colour of a disabled navigator row: WhiteSmoke when selected and focused,
 * DimGray when selected without focus, and DarkGray otherwise.
 */
using System.Drawing;

namespace JaldaNex.IO.View.Navigator
{
    internal class TreeColors
    {
        public static Color GetDisabledNodeTextColor(bool isSelected, bool isFocused)
        {
            if (isSelected)
            {
                if (isFocused)
                {
                    return Color.WhiteSmoke;
                }
                return Color.DimGray;
            }

            return Color.DarkGray;
        }
    }
}
