/*
 * Shows a hosted control inside a ToolStripDropDown that does not take activation and is sized and
 * shaped like that control. The constructor or AttachContent wraps the content in a
 * ToolStripControlHost; AttachContent first detaches any previous content. The popup follows the
 * content's RegionChanged event to copy its window region, and after AttachContent also its
 * Disposed event to dispose itself. Opening is cancelled once the content is disposed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace JaldaNex.Trace
{
    /// <summary>
    /// This class can show any control inside an popup window that mimics a 
    /// toolstrip dropdown.
    /// </summary>
    internal class PopupControl : ToolStripDropDown
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Extended window style that keeps the popup window from being activated when shown, so
        /// the form that opened it stays the active window.
        /// </summary>
        const int WS_EX_NOACTIVATE = 0x08000000;

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupControl"/> class.
        /// </summary>
        internal PopupControl()
        {
            InitializeComponent();
            AutoSize = false;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupControl"/> class.
        /// </summary>
        internal PopupControl(Control content)
        {
            if (content == null)
                return;

            mContent = content;
            InitializeComponent();

            mContent.Location = Point.Empty;
            mContent.RegionChanged += new EventHandler(mContent_RegionChanged);
            ToolStripControlHost scH = new ToolStripControlHost(mContent);
            scH.Font = mContent.Font;
            Items.Add(scH);
            // Zero padding and margin on both the popup and the host make the popup's client area
            // match the content's bounds exactly.
            Padding = Margin = scH.Padding = scH.Margin = Padding.Empty;
            DoubleBuffered = true;
            ResizeRedraw = true;
            TabStop = mContent.TabStop = true;
            UpdateRegion();
        }



        private Control mContent;

        internal Control Content { get { return mContent; } }

        /// <summary>
        /// Unhooks the handlers and removes the host item; the old control itself is not disposed.
        /// </summary>
        internal void DetachContent()
        {
            if (mContent != null)
            {
                mContent.Disposed -= new EventHandler(mContent_Disposed);
                mContent.RegionChanged -= new EventHandler(mContent_RegionChanged);
                mContent = null;
            }
            Items.Clear();
        }

        internal void AttachContent(Control content)
        {
            DetachContent();
            if (content == null)
                return;
            mContent = content;
            // Pinning the minimum and maximum to the current size fixes the content size, and the
            // popup copies these limits so it opens exactly as large as the content.
            mContent.MinimumSize = mContent.Size;
            mContent.MaximumSize = mContent.Size;
            mContent.Location = Point.Empty;
            mContent.Disposed += new EventHandler(mContent_Disposed);
            mContent.RegionChanged += new EventHandler(mContent_RegionChanged);
            MinimumSize = mContent.MinimumSize;
            MaximumSize = mContent.MaximumSize;
            Size = mContent.Size;
            TabStop = mContent.TabStop = true;
            ToolStripControlHost scH = new ToolStripControlHost(mContent);
            scH.Font = mContent.Font;
            scH.Size = mContent.Size;
            Padding = Margin = scH.Padding = scH.Margin = Padding.Empty;
            Items.Add(scH);
            UpdateRegion();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                // Handlers are removed and the field is cleared before disposing the content;
                // otherwise the content's Disposed event would call mContent_Disposed and re-enter
                // Dispose.
                if (mContent != null)
                {
                    mContent.Disposed -= new EventHandler(mContent_Disposed);
                    mContent.RegionChanged -= new EventHandler(mContent_RegionChanged);
                    Control c = mContent;
                    mContent = null;
                    c.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        internal void Show(Control parentControl, Point location)
        {
            if (parentControl != null)
            {
                // Example: working area 1920 wide from 0, popup 300 wide, location.X 1800 gives
                // 2100 > 1920, so X becomes 1620. A vertical overflow instead moves the popup up
                // by its full height.
                Rectangle screen = Screen.FromControl(parentControl).WorkingArea;
                if (location.X + this.Size.Width > screen.Left + screen.Width)
                    location.X = screen.Left + screen.Width - this.Size.Width;
                if (location.Y + this.Size.Height > screen.Top + screen.Height)
                    location.Y = location.Y - this.Size.Height;
                // The incoming point is in screen coordinates, but this Show overload takes a
                // point relative to parentControl.
                location = parentControl.PointToClient(location);
                this.Show(parentControl, location, ToolStripDropDownDirection.BelowRight);
            }
        }


        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams result = base.CreateParams;
                result.ExStyle |= WS_EX_NOACTIVATE;
                return result;
            }
        }

        protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
        {
            if (mContent.IsDisposed || mContent.Disposing)
            {
                e.Cancel = true;
                return;
            }
            UpdateRegion();
            base.OnOpening(e);
        }

        protected override void OnOpened(EventArgs e)
        {
            mContent.Focus();
            base.OnOpened(e);
        }

        protected override Boolean ProcessDialogKey(Keys keyData)
        {
            // Alt+F4 closes the popup and continues to base processing; any other Alt combination
            // returns false, so that key is not handled here.
            if ((keyData & Keys.Alt) == Keys.Alt)
            {
                if ((keyData & Keys.F4) == Keys.F4)
                {
                    Close();
                }
                else
                    return false;
            }
            Boolean res = base.ProcessDialogKey(keyData);
            // Escape closes the popup whatever the base processing returned.
            if (keyData == Keys.Escape)
            {
                Close();
            }
            if (!res)
            {
                // Keys.Back (8) OR Keys.LButton (1) is 9, the value of Keys.Tab, so the second
                // test is Shift+Tab. When the base did not handle the key, focus moves forward, or
                // backward with Shift, among the content's children, wrapping around.
                if ((keyData == Keys.Tab) || (keyData == (Keys.Back | Keys.LButton | Keys.Shift)))
                {
                    Boolean shift = (keyData & Keys.Shift) == Keys.Shift;
                    mContent.SelectNextControl(null, !shift, true, true, true);
                }
            }
            return res;
        }

        private void mContent_RegionChanged(object sender, EventArgs e)
        {
            UpdateRegion();
        }

        private void mContent_Disposed(object sender, EventArgs e)
        {
            // Clearing the field first keeps Dispose from disposing the content a second time.
            mContent = null;
            Dispose(true);
        }

        private void UpdateRegion()
        {
            // The old region is disposed before it is replaced. The content's region is cloned so
            // the popup owns a separate copy, and a null content region leaves the popup
            // rectangular.
            if (Region != null)
            {
                Region.Dispose();
                Region = null;
            }
            if (mContent.Region != null)
                Region = mContent.Region.Clone();
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
    }
}
