/*
 * A custom control that draws nothing of its own except a dotted two-pixel rectangle around its
 * display area while it has focus. The rectangle is white when IsVN is set and black otherwise.
 * Gaining or losing focus invalidates the control, so the next paint draws or erases the
 * rectangle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace JaldaNex.MOST.SystemViewer.GUI
{
    class DeviceBox : System.Windows.Forms.Control
    {
        public bool IsVN {get; set;}

        protected override bool ShowFocusCues
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Hides the base Size. A zero width or height reads back as 100 by 100, while the base
        /// size itself stays unchanged.
        /// </summary>
        public new Size Size
        {
            get
            {
                if ((base.Size.Width == 0) || (base.Size.Height == 0))
                    return new Size(100, 100);
                else
                    return base.Size;
            }
            set
            {
                base.Size = value;
            }
        }

        public DeviceBox()
        {
           
            // User painting with double buffering lets the focus rectangle be redrawn without
            // flicker.
            SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer |
                ControlStyles.OptimizedDoubleBuffer,
                true);

            UpdateStyles();
            IsVN = false;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (this.Focused)
            {
                Color color;

                if (IsVN)
                {
                    color = Color.White;
                }
                else
                {
                    color = Color.Black;
                }
                
                using (Pen FillDash = new Pen(color, 2))
                {
                    FillDash.DashStyle = DashStyle.Dot;
                 
                    // Width and height are reduced by one so the right and bottom edges of the pen
                    // fall inside the control.
                    pe.Graphics.DrawRectangle(FillDash, this.DisplayRectangle.X, this.DisplayRectangle.Y, this.DisplayRectangle.Width - 1, this.DisplayRectangle.Height - 1);
                }
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            Invalidate();
            base.OnLostFocus(e);
        }
    }

}
