/*
 * Draws a one-pixel border in a settable color around the panel's client area and repaints the
 * whole panel on resize so the border follows the edges. ExchangeHostedControl swaps the hosted
 * child, so that after each call with a control, only that control remains. Passing null removes
 * every child.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.UserControls
{
    [DesignerCategory("Code")]
    internal class BorderPanel : Panel
    {
        private Color mBorderColor = Color.Black;
        /// <summary>
        /// Kept in step with mBorderColor by the setter, so OnPaint reuses one pen instead of
        /// creating one on every paint.
        /// </summary>
        private Pen mBorderPen = Pens.Black;

        public BorderPanel()
        {
            // ResizeRedraw matters here: without it, only the newly exposed strip would repaint,
            // leaving old border lines inside the panel.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Color BorderColor
        {
            get { return mBorderColor; }
            set
            {
                mBorderColor = value;
                mBorderPen = new Pen(mBorderColor);
            }
        }

        public void ExchangeHostedControl(Control newControl)
        {
            // Layout stays suspended while both the new and old children are present, so no layout
            // pass runs on that mixed state.
            SuspendLayout();

            if (newControl == null)
            {
                Controls.Clear();
            }
            else
            {
                //
                // The order of tasks is important. Otherwise an other
                // control can be docked (fill) ahead of this one.
                //

                Controls.Add(newControl);

                while (Controls.Count > 1)
                {
                    // With one old child, Count is 2 after the Add, and RemoveAt(0) drops the old
                    // child, leaving the new one.
                    Controls.RemoveAt(0);
                }
            }

            ResumeLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // One is subtracted because the rectangle's outline covers width plus one pixels, so a
            // 100x50 client draws its border on columns 0 and 99 and rows 0 and 49.
            e.Graphics.DrawRectangle(mBorderPen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
        }
    }
}
