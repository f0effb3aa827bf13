// Stand-in for the hint window of DevExpress.Utils.ToolTipController (third-party DevExpress): a borderless top-most
// window that its controller paints.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public class ToolTipControllerBaseWindow : Form
    {
        private readonly ToolTipController mController;

        public ToolTipControllerBaseWindow(ToolTipController controller)
        {
            mController = controller;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        protected override bool ShowWithoutActivation => true;

        public void DrawBackground(GraphicsCache cache, AppearanceObject appearance)
        {
            using (var brush = new SolidBrush(appearance.BackColor.IsEmpty ? SystemColors.Info : appearance.BackColor))
            {
                cache.Graphics.FillRectangle(brush, ClientRectangle);
            }
            ControlPaint.DrawBorder(cache.Graphics, ClientRectangle, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            mController.PaintToolWindow(new GraphicsCache(e.Graphics));
        }
    }
}
