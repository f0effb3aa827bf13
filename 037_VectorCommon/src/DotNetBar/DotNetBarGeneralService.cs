/*
 * Provides static helpers that restyle WinForms and DotNetBar controls. One walks a control tree
 * and switches buttons without an image to the system flat style. The other copies
 * ProfessionalColors values into the hot, checked and pressed states of a DotNetBar ColorScheme.
 * They share no state.
 */
using DevComponents.DotNetBar;
using System.Drawing;
using System.Windows.Forms;

namespace Vector.Common.DotNetBar
{
    internal class DotNetBarGeneralService
    {
        /// <summary>
        /// The walk is depth-first over every nested container, and a null container does nothing.
        /// Buttons are not descended into. Buttons with an image keep their style, since System
        /// style does not draw button images.
        /// </summary>
        internal static void CustomizeButtons(Control container)
        {
            if (container != null)
            {
                foreach (Control ctrl in container.Controls)
                {
                    if (ctrl is ButtonBase button)
                    {
                        if (button.Image == null)
                        {
                            button.FlatStyle = FlatStyle.System;
                        }
                    }
                    else
                    {
                        CustomizeButtons(ctrl);
                    }
                }
            }
        }

        /// <summary>
        /// Customize Color Scheme of DotNetBar according to Operationg System
        /// </summary>
        /// <param name="colorScheme">ColorScheme</param>
        internal static void CustomizeColorScheme(ColorScheme colorScheme)
        {
            // Hot
            colorScheme.ItemHotBackground = ProfessionalColors.ButtonSelectedHighlight;
            // Setting the second background equal to the first gives a flat fill for that state
            // rather than a two-colour blend.
            colorScheme.ItemHotBackground2 = ProfessionalColors.ButtonSelectedHighlight;
            colorScheme.ItemHotBorder = ProfessionalColors.ButtonSelectedHighlightBorder;

            // State Checked
            colorScheme.ItemCheckedBackground = ProfessionalColors.ButtonPressedHighlight;
            colorScheme.ItemCheckedBackground2 = ProfessionalColors.ButtonPressedHighlight;
            colorScheme.ItemCheckedBorder = ProfessionalColors.ButtonPressedHighlightBorder;
            // Checked items use the system highlight text colour so their text stays readable on
            // the pressed highlight background.
            colorScheme.ItemCheckedText = SystemColors.HighlightText;

            // State Press
            colorScheme.ItemPressedBackground = ProfessionalColors.ButtonPressedHighlight;
            colorScheme.ItemPressedBackground2 = ProfessionalColors.ButtonPressedHighlight;
            colorScheme.ItemPressedBorder = ProfessionalColors.ButtonPressedHighlightBorder;
        }
    }
}
