// Host stand-in for part 010: the host's plot area, handed to the window as its nested control. It draws each signal of
// the host as a line in its colour, with its name. Under Mono it merges a strip with a hidden separator into the context menu the window
// gives it: Mono's ToolStripManager.RevertMerge, which the window calls on each opening, throws while nothing is merged.
using System.Drawing;
using System.Windows.Forms;

namespace HostStart.Graphic010
{
    public class PlotControl : Control
    {
        private readonly GraphicHost mHost;

        public PlotControl(GraphicHost host)
        {
            mHost = host;
            host.Plot = this;
            BackColor = Color.White;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnContextMenuStripChanged(System.EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            if (ContextMenuStrip != null && System.Type.GetType("Mono.Runtime") != null)
            {
                ToolStrip empty = new ToolStrip();
                empty.Items.Add(new ToolStripSeparator { Available = false });
                ToolStripManager.Merge(empty, ContextMenuStrip);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int count = mHost.Signals.Count;
            for (int i = 0; i < count; i++)
            {
                var signal = mHost.Signals[i];
                if (!signal.mIsActive)
                {
                    continue;
                }
                int y = (i + 1) * Height / (count + 1);
                using (Pen pen = new Pen(ColorTranslator.FromWin32(signal.mSignalColor), 2))
                {
                    e.Graphics.DrawLine(pen, 10, y, Width - 10, y);
                }
                e.Graphics.DrawString(signal.mName, Font, Brushes.Black, 12, y - Font.Height - 2);
            }
        }
    }
}
