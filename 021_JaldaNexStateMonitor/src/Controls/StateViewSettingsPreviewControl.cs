using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace JaldaNex.StateMonitor.Controls
{
    public partial class StateViewSettingsPreviewControl : UserControl
    {
        /// <summary>
        /// Nr of line sections in the preview
        /// </summary>
        private int mLinesCount;
        /// <summary>
        /// preview line style
        /// </summary>
        private DashStyle mLineStyle;
        
        public int LinesCount
        {
            get
            {
                return mLinesCount;
            }
            set
            {
                // Zero or negative counts fall back to 5, which also keeps the division by
                // mLinesCount in Paint from dividing by zero.
                mLinesCount = value > 0 ? value : 5;
                Invalidate();
            }
        }

        public DashStyle LineStyle
        {
            get { return mLineStyle; }
            set { mLineStyle = value; Invalidate(); }
        }

        public StateViewSettingsPreviewControl()
        {
            InitializeComponent();

            // The 5 here matches the fallback used by LinesCount.
            this.ForeColor = Color.Gray;
            this.BackColor = Color.White;
            this.mLinesCount = 5;
            this.mLineStyle = DashStyle.Dash;

            // for preventing flickering
            DoubleBuffered = true;
        }

        private void StateViewSettingsPreviewControl_Paint(object sender, PaintEventArgs e)
        {
            // create a brush with predefined backgroundcolor
            SolidBrush backGround = new SolidBrush(BackColor);
            e.Graphics.FillRectangle( backGround, ClientRectangle );

            // create a pen with predefined foregroundcolor used for the lines
            Pen toolPen = new Pen(ForeColor, 1);
            toolPen.DashStyle = mLineStyle;

            // width of a line segment
            float segmentwidth = this.Width / mLinesCount;
            // height of a line segment
            float segmentheight = this.Height / mLinesCount;
            
            // draw the line segments
            for (int i = 1; i < mLinesCount; i++)
            {
                // vertical line
                PointF vline1 = new PointF(i * segmentwidth, 0);
                PointF vline2 = new PointF(i * segmentwidth, this.Height);

                e.Graphics.DrawLine( toolPen, vline1, vline2 );
                
                // horizontal line
                PointF hline1 = new PointF( 0, i * segmentheight );
                PointF hline2 = new PointF(this.Width, i * segmentheight);

                e.Graphics.DrawLine( toolPen, hline1, hline2 );

            }
        }
    }
}
