// Stand-in for the maker's buffer navigator control library (namespace Vector.BufferNavigator): a bar that
// shows the view buffer's time range within the main buffer's and navigates on mouse input.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Vector.BufferNavigator
{
    /// <summary>
    /// History buffer navigator: the bar stands for the main buffer (oldest at the top), the marked
    /// part for the view buffer. A click on the top or bottom arrow moves half a screen, a click on the
    /// bar goes to that time; the context menu goes to the oldest or newest event, reloads the view
    /// or stops a reload. Each navigation raises NavigationStarting (cancelable), then NavigationStopped.
    /// </summary>
    public class NavigatorControl : Control
    {
        public delegate void NavigationResultHandler(object sender, NavigationResultArgs e);

        private const int ArrowHeight = 17;

        public event CancelEventHandler NavigationStarting;
        public event NavigationResultHandler NavigationStopped;
        public event EventHandler StopButtonClicked;

        public NavigatorControl()
        {
            DoubleBuffered = true;
            AllowNavigation = true;
            DecimalPlaces = 3;
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Oldest event", null, delegate { Navigate(NavigationOption.OldestEvent, MainBufferOldestTimeStampNS); });
            menu.Items.Add("Newest event", null, delegate { Navigate(NavigationOption.NewestEvent, MainBufferNewestTimeStampNS); });
            menu.Items.Add("Reload view", null, delegate { Navigate(NavigationOption.LoadView, ViewBufferOldestTimeStampNS); });
            menu.Items.Add("Stop", null, delegate { if (StopButtonClicked != null) StopButtonClicked(this, EventArgs.Empty); });
            ContextMenuStrip = menu;
        }

        public NavigatorStyle NavigatorStyle { get; set; }

        public bool AllowNavigation { get; set; }

        public string BufferInfoText { get; set; }

        public int DecimalPlaces { get; set; }

        public long MainBufferOldestTimeStampNS { get; private set; }

        public long MainBufferNewestTimeStampNS { get; private set; }

        public long ViewBufferOldestTimeStampNS { get; private set; }

        public long ViewBufferNewestTimeStampNS { get; private set; }

        public void SetMainBufferTimeRangeNS(long oldestNS, long newestNS)
        {
            MainBufferOldestTimeStampNS = oldestNS;
            MainBufferNewestTimeStampNS = newestNS;
        }

        public void SetViewBufferTimeRangeNS(long oldestNS, long newestNS)
        {
            ViewBufferOldestTimeStampNS = oldestNS;
            ViewBufferNewestTimeStampNS = newestNS;
        }

        /// <summary>
        /// Raises NavigationStarting and, unless cancelled or navigation is not allowed, NavigationStopped.
        /// </summary>
        public void Navigate(NavigationOption option, long targetTimeNS)
        {
            if (!AllowNavigation && option != NavigationOption.LoadView)
            {
                return;
            }
            CancelEventArgs starting = new CancelEventArgs();
            if (NavigationStarting != null)
            {
                NavigationStarting(this, starting);
            }
            if (NavigationStopped != null)
            {
                NavigationStopped(this, new NavigationResultArgs(starting.Cancel ? NavigationOption.Cancel : option, targetTimeNS));
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (e.Y < ArrowHeight)
            {
                Navigate(NavigationOption.GoUpHalfScreen, ViewBufferOldestTimeStampNS);
            }
            else if (e.Y >= Height - ArrowHeight)
            {
                Navigate(NavigationOption.GoDownHalfScreen, ViewBufferNewestTimeStampNS);
            }
            else
            {
                Navigate(NavigationOption.SelectedTime, TimeAt(e.Y));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(SystemColors.Control);
            g.FillRectangle(SystemBrushes.ControlDark, 0, 0, Width, ArrowHeight);
            g.FillRectangle(SystemBrushes.ControlDark, 0, Height - ArrowHeight, Width, ArrowHeight);
            int top = YAt(ViewBufferOldestTimeStampNS);
            int bottom = YAt(ViewBufferNewestTimeStampNS);
            Brush view = AllowNavigation ? SystemBrushes.Highlight : SystemBrushes.GrayText;
            g.FillRectangle(view, 2, top, Math.Max(1, Width - 4), Math.Max(2, bottom - top));
        }

        private long TimeAt(int y)
        {
            int range = Math.Max(1, Height - 2 * ArrowHeight);
            double share = Math.Min(1.0, Math.Max(0.0, (y - ArrowHeight) / (double)range));
            return MainBufferOldestTimeStampNS + (long)(share * (MainBufferNewestTimeStampNS - MainBufferOldestTimeStampNS));
        }

        private int YAt(long timeNS)
        {
            long span = MainBufferNewestTimeStampNS - MainBufferOldestTimeStampNS;
            double share = span > 0 ? (timeNS - MainBufferOldestTimeStampNS) / (double)span : 0.0;
            return ArrowHeight + (int)(Math.Min(1.0, Math.Max(0.0, share)) * Math.Max(1, Height - 2 * ArrowHeight));
        }
    }
}
