// Stand-in for DevComponents.DotNetBar.ExpandablePanel (third-party DotNetBar): a panel with a title bar that
// collapses it to the title on click and raises ExpandedChanging/ExpandedChanged.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ExpandablePanel : PanelEx
    {
        private bool mExpanded = true;
        private int mTitleHeight = 26;
        private int mExpandedHeight;
        private string mTitleText = "";

        public ExpandablePanel()
        {
            Padding = new Padding(0, mTitleHeight, 0, 0);
        }

        public event ExpandChangeEventHandler ExpandedChanging;
        public event ExpandChangeEventHandler ExpandedChanged;

        public bool AntiAlias { get; set; }
        public bool ExpandOnTitleClick { get; set; }
        public bool ShowFocusRectangle { get; set; }
        public bool TextDockConstrained { get; set; }
        public ItemStyle TitleStyle { get; } = new ItemStyle();
        public ItemStyle TitleStyleMouseDown { get; } = new ItemStyle();
        public ItemStyle TitleStyleMouseOver { get; } = new ItemStyle();

        public int TitleHeight
        {
            get { return mTitleHeight; }
            set
            {
                mTitleHeight = value;
                Padding = new Padding(0, value, 0, 0);
                Invalidate();
            }
        }

        public string TitleText
        {
            get { return mTitleText; }
            set
            {
                mTitleText = value ?? "";
                Invalidate();
            }
        }

        public bool Expanded
        {
            get { return mExpanded; }
            set
            {
                if (mExpanded == value)
                {
                    return;
                }
                var args = new ExpandedChangeEventArgs(value);
                ExpandedChanging?.Invoke(this, args);
                if (args.Cancel)
                {
                    return;
                }
                mExpanded = value;
                if (!value)
                {
                    mExpandedHeight = Height;
                    Height = mTitleHeight;
                }
                else if (mExpandedHeight > mTitleHeight)
                {
                    Height = mExpandedHeight;
                }
                ExpandedChanged?.Invoke(this, args);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (ExpandOnTitleClick && e.Button == MouseButtons.Left && e.Y < mTitleHeight)
            {
                Expanded = !Expanded;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var title = new Rectangle(0, 0, Width, mTitleHeight);
            Color back = TitleStyle.BackColor2.Color.IsEmpty ? SystemColors.ControlLight : TitleStyle.BackColor2.Color;
            Color fore = TitleStyle.ForeColor.Color.IsEmpty ? SystemColors.ControlText : TitleStyle.ForeColor.Color;
            using (var brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, title);
            }
            title.X += TitleStyle.MarginLeft + 2;
            TextRenderer.DrawText(e.Graphics, mTitleText, Font, title, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
        /// <summary>
        /// Stored only: expanding and collapsing take effect at once, while DotNetBar animates the
        /// change over this many milliseconds.
        /// </summary>
        public int AnimationTime { get; set; }

        /// <summary>The bounds of the panel when expanded.</summary>
        public Rectangle ExpandedBounds
        {
            get { return mExpanded || mExpandedHeight <= mTitleHeight ? Bounds : new Rectangle(Location, new Size(Width, mExpandedHeight)); }
            set { mExpandedHeight = value.Height; }
        }

        /// <summary>Whether the title shows the expand button.</summary>
        public bool ExpandButtonVisible { get; set; } = true;
    }
}
