// Stand-in for DevExpress.Utils.Drawing.DXPaintEventArgs (third-party DevExpress): paint arguments that carry the
// original PaintEventArgs.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Drawing
{
    public class DXPaintEventArgs : PaintEventArgs
    {
        public DXPaintEventArgs(PaintEventArgs e)
            : base(e.Graphics, e.ClipRectangle)
        {
            PaintArgs = e;
        }

        public PaintEventArgs PaintArgs { get; }
    }
}
