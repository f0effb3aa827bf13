/*
 * Shows filter control views as clickable rows in a grid and raises OnItemClicked with the view
 * behind the focused row when its name link is opened. AddControlView and RemoveControlView keep
 * mViewSet and the binding source in step. Initialize subscribes to the component, its
 * configuration and both filter lists; those events either refresh the grid or switch the heading
 * between passed and blocked text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JaldaNex.Serialization;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using System.Drawing;
using DevExpress.XtraEditors.Controls;

namespace JaldaNex.J1587.FilterBlock
{
    public partial class OverviewControl : UserControl
    {
        /// <summary>
        /// Passes the clicked row's view itself instead of event arguments.
        /// </summary>
        internal delegate void ItemEventHandler(Object sender, IFilterControlView e);

        internal event ItemEventHandler OnItemClicked;

        /// <summary>
        /// Fixed pixel value, unlike GetDesiredHeight, which scales with DPI.
        /// </summary>
        internal int RowHeigth
        {
            get
            {
                return 18;
            }
        }


        /// <summary>
        /// Views in insertion order, used to reject duplicates and to rebuild the grid rows after a
        /// removal.
        /// </summary>
        private List<IFilterControlView> mViewSet;

        private string mText = null;

        public OverviewControl()
        {
            InitializeComponent();
            mViewSet = new List<IFilterControlView>();
        }

        internal void AddControlView(IFilterControlView viewControl)
        {
            if (!mViewSet.Contains(viewControl))
            {
                mViewSet.Add(viewControl);
                mControlItemBindingSource.Add(new ControlItem(viewControl));
            }
        }

        internal void RemoveControlView(IFilterControlView viewControl)
        {
            if (mViewSet.Contains(viewControl))
            {
                // Clearing and re-adding from mViewSet keeps the rows in the same order as the
                // remaining views, each wrapped in a new ControlItem.
                mControlItemBindingSource.Clear();

                mViewSet.Remove(viewControl);
                foreach (var item in mViewSet)
                {
                    mControlItemBindingSource.Add(new ControlItem(item));
                }
            }
        }

        private void mInPlaceEditLink_Click(object sender, EventArgs e)
        {
            if (OnItemClicked != null)
            {
                OnItemClicked(this, GetSelectedItem().ControlView);
            }
        }

        /// <summary>
        /// The "as" cast gives null when the focused row is not a ControlItem.
        /// </summary>
        private ControlItem GetSelectedItem()
        {
            return mGridView.GetRow(mGridView.FocusedRowHandle) as ControlItem;
        }

        internal int GetDesiredHeight()
        {
            using (Graphics gfx = this.CreateGraphics())
            {
                // Scales a 115-pixel height designed at 96 DPI; at 144 DPI the factor is 1.5, so
                // Ceiling(172.5) gives 173.
                double heightComp = gfx.DpiY / 96f;
                return (int)Math.Ceiling(115.0 * heightComp);
            }
        }

        private void mInPlaceEditLink_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // Marking the event handled stops the hyperlink editor's own link opening; the click
            // only raises OnItemClicked.
            e.Handled = true;
            if (OnItemClicked != null)
            {
                OnItemClicked(this, GetSelectedItem().ControlView);
            }
        }

        internal void Initialize(FilterBlockComponent component, FilterModel fm )
        {
            // Each of these subscriptions only redraws the grid from the bound ControlItems,
            // except the settings change, which updates the heading.
            component.OnConfigurationChanged += new EventHandler(component_OnConfigurationChanged);

            var config = (IFilterBlock)component.ApplicationInterface;
            config.Configuration.OnFilterSettingsChanged += new ComponentConfiguration.FilterSettingsChanged(componentConfiguration_OnFilterSettingsChanged);

            fm.ParameterFilters.OnFilterAdded +=new GenericFilterList<IConfiguredParameterFilter>.FilterAddedHandler(UniversalHandler);
            fm.ParameterFilters.OnFilterRemoved +=new GenericFilterList<IConfiguredParameterFilter>.FilterRemovedHandler(UniversalHandler);
            fm.ParameterFilters.OnFilterPropertyChanged +=new GenericFilterList<IConfiguredParameterFilter>.FilterPropertyChangedHandler(UniversalHandler);

            fm.NodeFilters.OnFilterAdded +=new GenericFilterList<IConfiguredNodeFilter>.FilterAddedHandler(UniversalHandler);
            fm.NodeFilters.OnFilterRemoved +=new GenericFilterList<IConfiguredNodeFilter>.FilterRemovedHandler(UniversalHandler);
            fm.NodeFilters.OnFilterPropertyChanged +=new GenericFilterList<IConfiguredNodeFilter>.FilterPropertyChangedHandler(UniversalHandler);


            // Any mode other than PassFilter shows the "blocked" heading.
            mText = config.Configuration.FilterMode == OperationMode.PassFilter ? TextResources.TEXT_OVERVIEW_ITEMS_PASSED : TextResources.TEXT_OVERVIEW_ITEMS_BLOCKED;
            this.FilterConfig.Text = mText;
        }

        /// <summary>
        /// Parameter and node lists use the same handler signature for added, removed and
        /// property-changed, so one method serves all six events.
        /// </summary>
        private void UniversalHandler(object sender, IConfiguredFilter filter)
        {
            mGridView.RefreshData();
        }

        private void component_OnConfigurationChanged(object sender, EventArgs e)
        {
                mGridView.RefreshData();
        }

        private void componentConfiguration_OnFilterSettingsChanged(object sender, OperationMode mode)
        {
            // Same mapping as in Initialize, so the heading follows later mode changes.
            mText = mode == OperationMode.PassFilter ? TextResources.TEXT_OVERVIEW_ITEMS_PASSED : TextResources.TEXT_OVERVIEW_ITEMS_BLOCKED;
            this.FilterConfig.Text = mText;
        }
    }
}
