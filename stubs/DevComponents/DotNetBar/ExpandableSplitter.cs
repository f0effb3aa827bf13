// Stand-in for DevComponents.DotNetBar.ExpandableSplitter (third-party DotNetBar): a WinForms Splitter that
// carries the colour properties the callers set.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ExpandableSplitter : Splitter
    {
        /// <summary>
        /// These colours and scheme parts are only stored and the splitter is painted as a plain
        /// Splitter; DotNetBar draws its background, grip and expand marker in them.
        /// </summary>
        public Color BackColor2 { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public Color ExpandFillColor { get; set; }
        public eColorSchemePart ExpandFillColorSchemePart { get; set; }
        public Color ExpandLineColor { get; set; }
        public eColorSchemePart ExpandLineColorSchemePart { get; set; }
        public Color GripDarkColor { get; set; }
        public eColorSchemePart GripDarkColorSchemePart { get; set; }
        public Color GripLightColor { get; set; }
        public eColorSchemePart GripLightColorSchemePart { get; set; }
        public Color HotBackColor { get; set; }
        public Color HotBackColor2 { get; set; }
        public eColorSchemePart HotBackColor2SchemePart { get; set; }
        public eColorSchemePart HotBackColorSchemePart { get; set; }
        public Color HotExpandFillColor { get; set; }
        public eColorSchemePart HotExpandFillColorSchemePart { get; set; }
        public Color HotExpandLineColor { get; set; }
        public eColorSchemePart HotExpandLineColorSchemePart { get; set; }
        public Color HotGripDarkColor { get; set; }
        public eColorSchemePart HotGripDarkColorSchemePart { get; set; }
        public Color HotGripLightColor { get; set; }
        public eColorSchemePart HotGripLightColorSchemePart { get; set; }

        private bool mExpanded = true;
        private Point mMouseDownAt;

        public event ExpandChangeEventHandler ExpandedChanged;

        /// <summary>
        /// Stored only: collapsing and expanding take effect at once instead of being animated.
        /// </summary>
        public int AnimationTime { get; set; }

        public Control ExpandableControl { get; set; }

        /// <summary>
        /// Collapsing hides the control the splitter sizes (ExpandableControl);
        /// expanding shows it again. A click on the splitter (without dragging it) toggles it.
        /// </summary>
        public bool Expanded
        {
            get { return mExpanded; }
            set { SetExpanded(value, eEventSource.Code); }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            mMouseDownAt = e.Location;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && Math.Abs(e.X - mMouseDownAt.X) < 3 && Math.Abs(e.Y - mMouseDownAt.Y) < 3)
            {
                SetExpanded(!mExpanded, eEventSource.Mouse);
            }
        }

        private void SetExpanded(bool expanded, eEventSource source)
        {
            if (mExpanded == expanded)
            {
                return;
            }
            mExpanded = expanded;
            if (ExpandableControl != null)
            {
                ExpandableControl.Visible = expanded;
            }
            ExpandedChangeEventArgs args = new ExpandedChangeEventArgs(expanded);
            args.EventSource = source;
            ExpandedChanged?.Invoke(this, args);
        }

        public eSplitterStyle Style { get; set; }
    }
}
