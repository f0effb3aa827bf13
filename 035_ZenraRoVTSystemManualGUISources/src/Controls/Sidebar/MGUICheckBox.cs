/*
 * Gives a check box whose check mark is centered in its bounds.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar
{
    public class MGUICheckBox : CheckBox
    {
        public MGUICheckBox()
        {
            CheckAlign = ContentAlignment.MiddleCenter;
        }
    }
}
