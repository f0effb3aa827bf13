/*
 * A user control that shows two property grids stacked in a vertical split and passes its public
 * members straight through to those child controls, keeping no state of its own. The constructor
 * must run InitializeComponent first, because every member uses child fields that only that call
 * creates.
 */
namespace JaldaNex.LIN.InteractiveScheduler.View.Controls
{
    using System.ComponentModel;
    using System.Windows.Forms;

    using JaldaNex.LIN.InteractiveScheduler.Model.View;
    using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

    public partial class DualPropertyControl : UserControl
    {
        /// <summary>
        /// Subscriptions go directly to the inner split control; this control keeps no handler list
        /// of its own.
        /// </summary>
        public event SplitterEventHandler SplitterMoved
        {
            add { this.mVerticalSplitControl.SplitterMoved += value; }

            remove { this.mVerticalSplitControl.SplitterMoved -= value; }
        }

        [DefaultValue(true)]
        public bool BothPropertyControlsVisible
        {
            get { return this.mVerticalSplitControl.SplitterVisible; }

            set { this.mVerticalSplitControl.SplitterVisible = value; }
        }

        /// <summary>
        /// The value is the lower panel's height, which the designer sets to 200, rather than a
        /// distance from the top.
        /// </summary>
        public int SplitterPosition
        {
            get { return this.mVerticalSplitControl.LowerPanelHeight; }

            set { this.mVerticalSplitControl.LowerPanelHeight = value; }
        }

        /// <summary>
        /// Hidden from the designer's property browser; the object is set at run time.
        /// </summary>
        [Browsable(false)]
        public IPropertyList UpperPanelPropertyObject
        {
            get { return this.mUpperPropertyGrid.PropertyObject; }

            set { this.mUpperPropertyGrid.PropertyObject = value; }
        }

        [Browsable(false)]
        public IPropertyList LowerPanelPropertyObject
        {
            get { return this.mLowerPropertyGrid.PropertyObject; }

            set { this.mLowerPropertyGrid.PropertyObject = value; }
        }

        public DualPropertyControl()
        {
            this.InitializeComponent();
        }

        internal void SetSplitterSettings(SplitterSettings settings)
        {
            this.mVerticalSplitControl.SetSplitterSettings(settings);
        }
    }
}
