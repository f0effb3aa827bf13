// Stand-in for DevComponents.DotNetBar.ExpandableSplitter (third-party DotNetBar): a WinForms Splitter that
// carries the colour properties the callers set.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ExpandableSplitter : Splitter
    {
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

        public event ExpandChangeEventHandler ExpandedChanged;

        public int AnimationTime { get; set; }

        /// <summary>The control the splitter collapses and expands (hides and shows).</summary>
        public Control ExpandableControl { get; set; }

        public bool Expanded
        {
            get { return mExpanded; }
            set { SetExpanded(value, eEventSource.Code); }
        }

        /// <summary>A double click collapses or expands the control.</summary>
        protected override void OnDoubleClick(System.EventArgs e)
        {
            base.OnDoubleClick(e);
            SetExpanded(!mExpanded, eEventSource.Mouse);
        }

        private void SetExpanded(bool value, eEventSource source)
        {
            if (mExpanded == value)
            {
                return;
            }
            mExpanded = value;
            if (ExpandableControl != null)
            {
                ExpandableControl.Visible = value;
            }
            ExpandedChanged?.Invoke(this, new ExpandedChangeEventArgs(source, value));
        }
    }
}
