// Stand-in for the maker's buffer navigator library (Vector.BufferNavigator): the navigator strip beside a
// buffered view. It draws the main buffer's time range with the view buffer's part of it and the info text,
// offers the moves in its context menu (and Navigate) and reports them (NavigationStarting, NavigationStopped).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Vector.BufferNavigator
{
    public class NavigatorControl : Control
    {
        public delegate void NavigationResultHandler(object sender, NavigationResultArgs e);

        public event NavigationResultHandler NavigationStopped;
        public event CancelEventHandler NavigationStarting;
        public event EventHandler StopButtonClicked;

        private readonly ContextMenuStrip mMenu = new ContextMenuStrip();
        private readonly Button mStopButton = new Button();
        private bool mAllowNavigation = true;

        public NavigatorControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            AddMenuItem("Oldest", NavigationOption.eMoveToViewBufferOldestTimestamp);
            AddMenuItem("Up 50%", NavigationOption.eMoveToViewBufferMidTimestamp);
            AddMenuItem("Down 50%", NavigationOption.eMoveToViewBufferMidTimestampInverse);
            AddMenuItem("Newest", NavigationOption.eMoveToViewBufferNewestTimestamp);
            AddMenuItem("Reload", NavigationOption.eReloadViewBuffer);
            ContextMenuStrip = mMenu;
            mStopButton.Text = "x";
            mStopButton.Dock = DockStyle.Bottom;
            mStopButton.Height = 17;
            mStopButton.Visible = false;
            mStopButton.Click += delegate { StopButtonClicked?.Invoke(this, EventArgs.Empty); };
            Controls.Add(mStopButton);
        }

        public bool AllowNavigation
        {
            get { return mAllowNavigation; }
            set { mAllowNavigation = value; mMenu.Enabled = value; }
        }

        public string BufferInfoText { get; set; }

        public int DecimalPlaces { get; set; }

        public NavigatorStyle NavigatorStyle { get; set; }

        public bool NegativeNavigationTimePossible { get; set; }

        public bool StopButtonVisible
        {
            get { return mStopButton.Visible; }
            set { mStopButton.Visible = value; }
        }

        public long MainBufferOldestTimeStampNS { get; private set; }

        public long MainBufferNewestTimeStampNS { get; private set; }

        public long ViewBufferOldestTimeStampNS { get; private set; }

        public long ViewBufferNewestTimeStampNS { get; private set; }

        public void SetMainBufferTimeRangeNS(long oldestNS, long newestNS)
        {
            MainBufferOldestTimeStampNS = oldestNS;
            MainBufferNewestTimeStampNS = newestNS;
            Invalidate();
        }

        public void SetViewBufferTimeRangeNS(long oldestNS, long newestNS)
        {
            ViewBufferOldestTimeStampNS = oldestNS;
            ViewBufferNewestTimeStampNS = newestNS;
            Invalidate();
        }

        /// <summary>
        /// Moves as the user would: NavigationStarting (which may cancel), then NavigationStopped with the
        /// option (eCancel when cancelled) and the target time.
        /// </summary>
        public void Navigate(NavigationOption option, long targetTimeNS)
        {
            if (!mAllowNavigation)
            {
                return;
            }
            CancelEventArgs starting = new CancelEventArgs();
            NavigationStarting?.Invoke(this, starting);
            NavigationStopped?.Invoke(this, new NavigationResultArgs(starting.Cancel ? NavigationOption.eCancel : option, targetTimeNS) { TimeRangeNS = ViewBufferNewestTimeStampNS - ViewBufferOldestTimeStampNS });
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle bar = new Rectangle(2, 2, Math.Max(1, Width - 5), Math.Max(1, Height - 5 - (mStopButton.Visible ? mStopButton.Height : 0)));
            e.Graphics.FillRectangle(SystemBrushes.ControlDark, bar);
            long range = MainBufferNewestTimeStampNS - MainBufferOldestTimeStampNS;
            if (range > 0)
            {
                int top = bar.Top + (int)((ViewBufferOldestTimeStampNS - MainBufferOldestTimeStampNS) * bar.Height / range);
                int bottom = bar.Top + (int)((ViewBufferNewestTimeStampNS - MainBufferOldestTimeStampNS) * bar.Height / range);
                e.Graphics.FillRectangle(SystemBrushes.Highlight, bar.Left, top, bar.Width, Math.Max(2, bottom - top));
            }
            if (!string.IsNullOrEmpty(BufferInfoText))
            {
                e.Graphics.DrawString(BufferInfoText, Font, SystemBrushes.ControlText, bar.Location);
            }
        }

        private void AddMenuItem(string text, NavigationOption option)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            item.Click += delegate
            {
                long target = option == NavigationOption.eMoveToViewBufferOldestTimestamp ? MainBufferOldestTimeStampNS : MainBufferNewestTimeStampNS;
                Navigate(option, target);
            };
            mMenu.Items.Add(item);
        }

        public Orientation Orientation { get; set; }

        public bool DisplayMainBufferOldestTimestamp { get; set; }
    }
}
