using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.OfflineMode.GUI.Controls
{
    /// <summary>
    /// The header of a group of settings: its text with a line under it.
    /// </summary>
    internal class GroupHeaderControl : Label
    {
        public GroupHeaderControl()
        {
            AutoSize = false;
            TextAlign = ContentAlignment.MiddleLeft;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
        }
    }
}
