/*
 * Builds a two-pane layout: a left panel docked left, a splitter that expands and collapses that
 * left panel, and a right panel filling the remaining width, each exposed read-only.
 */
using System.ComponentModel;
using Vector.Common.Forms;
using System.Windows.Forms;

namespace ZenraRo.XCPConfigurator.Views.CustomControls.SplitPanel
{
    [Designer(typeof(VSplitPanelControlDesigner))]
    internal partial class VSplitPanelControl : UserControl
    {
        public VSplitPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Content visibility makes the designer serialize the controls placed inside the panel
        /// rather than the property itself.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Panel PanelRight
        {
            get { return this.mPanelRight; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Panel PanelLeft
        {
            get { return this.mPanelLeft; }
        }

        public ExpandableSplitter Splitter
        {
            get { return this.mSplitter; }
        }
    }
}
