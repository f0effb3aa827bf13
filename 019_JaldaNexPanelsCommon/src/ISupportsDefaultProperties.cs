/*
 * Groups a control's settable font, colors, border style and display-only flag with settable
 * default colors and a read-only deserialized display-only flag.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.Panels.Common
{
    public interface ISupportsDefaultProperties
    {
        /// <summary>
        /// These members match ControlFont, ControlBackColor, ControlForeColor, ControlBorderStyle
        /// and DisplayOnly on the ribbon property interfaces in name and type, so one public
        /// property can satisfy both interfaces.
        /// </summary>
        Font ControlFont { get; set; }

        Color ControlBackColor { get; set; }

        Color ControlForeColor { get; set; }

        BorderStyle ControlBorderStyle { get; set; }

        bool DisplayOnly { get; set; }

        bool DeserializedDisplayOnly { get; }

        Color DefaultControlBackColor { get; set; }

        Color DefaultControlForeColor { get; set; }
    }
}
