/*
 * Runs the parameter filter tab, with a left grid for the model's parameter filters and a right
 * grid for the properties of the single selected filter, or placeholder properties when zero or
 * several are selected. The constructor builds those placeholder rows, and InitializeView must
 * then run before anything else, because it sets mComponent and mConfig, binds the left grid to
 * the model's ParameterFilters list, subscribes to model and component events and builds the menu
 * commands. Model events refresh rows and the properties view. In-place editor events post edits
 * into the bound filters, and the Validating handlers hand error text to InvalidValueException
 * through mCurrentValidationError. Rows whose filter is RuntimeIgnored are hidden by the custom
 * row filter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using JaldaNex;
using JaldaNex.DataExchange;
using JaldaNex.DatabaseUtils;
using Vector.CommonUtilities.Windows;
using Vector.Common.DevExpress;
using JaldaNex.J1587.FilterBlock.Controls;
using JaldaNex.J1587;

namespace JaldaNex.J1587.FilterBlock
{
    //*************************************************************************
    // \class     ParameterFilterControl
    //
    // \brief     Provides a view for the parameter filters.
    //
    //*************************************************************************
    internal partial class ParameterFilterControl : UserControl, IFilterControlView, IConfigurableColumnView
    {
        //=========================================================================
        // Data members
        //=========================================================================
        FilterBlockComponent mComponent = null;

        /// <summary>
        /// Per-control configuration fetched in InitializeView; holds the column visibility list
        /// and the group index, and every column and grouping method reads or writes it.
        /// </summary>
        ParameterControlConfiguration mConfig = null;

        /// <summary>
        /// Tab page passed to InitializeView and handed back through ParentControl.
        /// </summary>
        TabPage mParentControl = null;

        /// <summary>
        /// Hit info captured on every mouse down in the filter grid, read by MouseMove to decide
        /// whether the pointer has left the drag rectangle.
        /// </summary>
        GridHitInfo mDragHitInfo;

        /// <summary>
        /// Set on the first DragOver so drop data is checked only once per drag entry; cleared on
        /// DragLeave, on DragDrop and when a drag starts in MouseMove.
        /// </summary>
        bool mIsDragOver;

        /// <summary>
        /// Created in InitializeView and attached to the filter grid; unhooked and disposed in
        /// Dispose.
        /// </summary>
        ToolTipController mToolTipController = null;

        /// <summary>
        /// Filters captured by Ctrl+C and cloned by Ctrl+V. It is emptied whenever any filter is
        /// removed, so a paste never clones a filter that is no longer in the model.
        /// </summary>
        List<IConfiguredFilter> mFilter2Copy = new List<IConfiguredFilter>();

        /// <summary>
        /// Message set by a Validating handler when it cancels, then consumed and reset to null by
        /// mGridViewPGs_InvalidValueException, which shows it as the error text.
        /// </summary>
        string mCurrentValidationError = "";

        //== Commands ==

        CmdGeneralAction mCmdEnableAll = null;

        /// <summary>
        /// Like mCmdEnableAll, this is enabled in GetCommands only while the model holds at least
        /// one parameter filter.
        /// </summary>
        CmdGeneralAction mCmdDisableAll = null;

        /// <summary>
        /// Opens the database picker; its action creates one filter per chosen database item at the
        /// end of the list.
        /// </summary>
        CmdAddDatabasePGFilter mCmdAddFromDatabase = null;

        /// <summary>
        /// Paired with mCmdGroupChannel; both carry the current group index so the menu can mark
        /// the active grouping, and CommandHandlerSetGroup keeps both in step.
        /// </summary>
        CmdSetViewGroup mCmdGroupNone = null;

        CmdSetViewGroup mCmdGroupChannel = null;

        /// <summary>
        /// Opens AddRawParameterFilterWindow and inserts after the focused row, or appends when no
        /// row is focused.
        /// </summary>
        CmdGeneralAction mCmdAddRawPGFilter = null;

        /// <summary>
        /// Same insert-or-append rule as mCmdAddRawPGFilter, for a range of ids.
        /// </summary>
        CmdGeneralAction mCmdAddPGRangeFilter = null;

        CmdGeneralAction mCmdDeleteAll = null;

        /// <summary>
        /// Enabled in GetCommands only while at least one row is selected.
        /// </summary>
        CmdGeneralAction mCmdDeleteSelected = null;

        /// <summary>
        /// Opens the column configuration dialog; on OK the visible columns are re-applied and the
        /// model is marked dirty.
        /// </summary>
        CmdGeneralAction mCmdColumnConfig = null;

        //== Drag and Drop ==

        DataExchangeClient mDataExchangeClient;

        /// <summary>
        /// Given the channel and enabled columns; it receives the filter grid's cell-change,
        /// mouse-down and mouse-up events forwarded below.
        /// </summary>
        Vector.Common.DevExpress.XtraGridMultiSelectEditService multiSelectHelper = null;

        /// <summary>
        /// Keyboard navigation helper for the filter grid; mGridViewPGProperties gets its own
        /// instance below.
        /// </summary>
        Vector.Common.DevExpress.XtraGridKeyboardNavigationService keyboardNavigationParameterHelper = null;

        Vector.Common.DevExpress.XtraGridKeyboardNavigationService keyboardNavigationParameterPropertiesHelper = null;

        /// <summary>
        /// Source of the placeholder properties shown when zero or several filters are selected.
        /// Its count fixes the number of rows in the properties binding source.
        /// </summary>
        ParameterPropertyDescriptorList mPropertyDescriptor;
        //=========================================================================
        // Constructor
        //=========================================================================

        //*************************************************************************
        //
        // \brief     Constructor.
        //
        //*************************************************************************
        public ParameterFilterControl()
        {
            // Must run first so the binding source and grids exist before rows are added.
            InitializeComponent();

            mPropertyDescriptor = new ParameterPropertyDescriptorList();

            // Adds one row per placeholder property. UpdatePropertiesView later overwrites these
            // positions by index and never adds rows, so this sets how many property rows the view
            // has.
            foreach (IFilterProperty prop in mPropertyDescriptor.Properties)
            {
                mBindingSourcePGProperties.Add(prop);
            }
        }
        //=========================================================================
        // Public methods
        //=========================================================================

        //*************************************************************************
        //
        // \brief     Initializes this view.
        //
        // \param[in] InParentControl The parent control for this view.
        //
        //*************************************************************************
        public void InitializeView(FilterBlockComponent component, TabPage parentControl)
        {
            // Every handler below reads mComponent, so no event may reach them before this
            // assignment.
            mComponent = component;

            mParentControl = parentControl;

            // Holds the symbols extracted while a drag is over the grid; DragDrop later reads its
            // DropedSymbols.
            mDataExchangeClient = new DataExchangeClient(SymbolItemType.None);

            //
            // Setup events
            //

            mComponent.OnConfigurationChanged += new EventHandler(mComponent_OnConfigurationChanged);

            // A database change can flip the RuntimeIgnored flags, so mComponent_OnDatabaseChanged
            // recomputes them and refreshes the grid.
            mComponent.OnDatabaseChanged += new EventHandler(mComponent_OnDatabaseChanged);

            //
            // Get the control configuration.
            //

            mConfig = mComponent.ComponentConfiguration.GetControlConfiguration(ControlType.ParameterControl) as ParameterControlConfiguration;

            //
            // Build the column configuration.
            //

            foreach (ColumnInfo ci in ParameterColumnInfoMap.Instance())
            {
                // Links each designer column to its column-map entry by name; columns without a
                // map entry keep a null Tag.
                GridColumn column = mGridViewPGs.Columns.ColumnByName(ci.ColName);
                if (column != null)
                {
                    // The column type stored in Tag is what RowCellStyle, ShowingEditor,
                    // CustomRowCellEditForEditing and AdjustColumnSelection cast and compare
                    // against property types, so it must be set before those handlers run.
                    column.Tag = ci.Type;
                    column.Caption = ci.Title;
                    column.ToolTip = ci.Description;
                    // Looks for a stored visibility entry for this column type in the
                    // configuration.
                    IConfiguredColumn find = mConfig.ColumnConfig.Find(delegate(IConfiguredColumn icc)
                        {
                            return icc.Type == ci.Type;
                        });
                    // Column types missing from the configuration get an entry with the map's
                    // default visibility. Types already stored keep their saved setting, and no
                    // type is added twice.
                    if (find == null)
                    {
                        mConfig.ColumnConfig.Add(new ConfiguredColumn(ci.Type, ci.Visible));
                    }
                }
            }

            //
            // Setup in-place editors
            //
            InitInPlaceEditors();

            //
            // Initialize controls for current group index.
            //

            SetGroupIndex(mConfig.GroupIndex);

            // Must run before the grid is bound so the custom row filter sees correct
            // RuntimeIgnored flags on the first paint.
            RemoveToBeInvisibleFilters();

            //
            // Connect to the component model.
            //

            mGridControlPGs.DataSource = mComponent.Model.ParameterFilters;
            // Replaces the designer's binding source with the model list itself;
            // mGridViewPGs_CustomRowFilter and GetPGByRowHandle rely on list-source indexes
            // matching indexes in this list.
            mComponent.Model.ParameterFilters.OnFilterPropertyChanged += new GenericFilterList<IConfiguredParameterFilter>.FilterPropertyChangedHandler(PGFilters_OnFilterPropertyChanged);
            mComponent.Model.ParameterFilters.OnFilterAdded += new GenericFilterList<IConfiguredParameterFilter>.FilterAddedHandler(PGFilters_OnFilterAdded);
            mComponent.Model.ParameterFilters.OnFilterRemoved += new GenericFilterList<IConfiguredParameterFilter>.FilterRemovedHandler(PGFilters_OnFilterRemoved);

            //
            // Setup commands
            //

            mCmdAddFromDatabase = new CmdAddDatabasePGFilter(mComponent,
                delegate(object param)
                {
                    // The command hands over its ActionParams, and only its item is used; the
                    // model appends the new filter, which raises OnFilterAdded.
                    CmdAddDatabasePGFilter.ActionParams actionParams = (CmdAddDatabasePGFilter.ActionParams)param;
                    mComponent.Model.CreateDatabaseParameterFilter(actionParams.item);
                });

            // Group index 0 means no grouping; SetGroupIndex treats every value other than 1 that
            // way.
            mCmdGroupNone = new CmdSetViewGroup(
                 CommandHandlerSetGroup,
                mConfig.GroupIndex,
                0,
                TextResources.CMD_GROUP_NONE);

            // Group index 1 makes SetGroupIndex group the filter grid by the channel column.
            mCmdGroupChannel = new CmdSetViewGroup(
                 CommandHandlerSetGroup,
                mConfig.GroupIndex,
                1,
                TextResources.CMD_GROUP_CHANNEL);

            mCmdAddRawPGFilter = new CmdGeneralAction(
                TextResources.CMD_ADD_PARAMETER_FILTER,
                delegate(object param)
                {
                    // Cancelling the dialog leaves the model unchanged.
                    AddRawParameterFilterWindow window = new AddRawParameterFilterWindow(mComponent);
                    DialogResult result = window.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // Inserts after the focused row's position in the model. For example, a
                        // focused row at data source index 3 puts the new filter at index 4, even
                        // when the grid is grouped or sorted differently.
                        if (mGridViewPGs.FocusedRowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
                        {
                            // row is focused/selected, add filter at this position
                            mComponent.Model.InsertRawParameterFilter(window.ID, window.ParameterType, window.Channel, mGridViewPGs.GetDataSourceRowIndex(mGridViewPGs.FocusedRowHandle) + 1);
                        }
                        else
                        {
                            // no row is focused/selected, add filter at the end
                            mComponent.Model.CreateRawParameterFilter(window.ID, window.ParameterType, window.Channel);
                        }
                    }
                });

            mCmdAddPGRangeFilter = new CmdGeneralAction(
                TextResources.CMD_ADD_ID_RANGE_FILTER,
                delegate(object param)
                {
                    // Reads both range bounds, the parameter type and the channel from the dialog,
                    // then uses the same placement rule as the raw filter command.
                    AddParameterRangeFilterWindow window = new AddParameterRangeFilterWindow(mComponent);
                    DialogResult result = window.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        if (mGridViewPGs.FocusedRowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
                        {
                            // row is focused/selected, add filter at this position
                            mComponent.Model.InsertParameterRangeFilter(window.PGN1, window.PGN2, window.ParameterType, window.Channel, mGridViewPGs.GetDataSourceRowIndex(mGridViewPGs.FocusedRowHandle) + 1);
                        }
                        else
                        {
                            // no row is focused/selected, add filter at the end
                            mComponent.Model.CreateParameterRangeFilter(window.PGN1, window.PGN2, window.ParameterType, window.Channel);
                        }
                    }
                });

            mCmdDeleteAll = new CmdGeneralAction(
                TextResources.CMD_REMOVE_ALL,
                delegate(object param)
                {
                    // Deletes every filter in the model, visible or hidden, once the user
                    // confirms.
                    if(Utils.GetUserConfirmationForDeletion(this))
                        mComponent.Model.DeleteFilters(this.GetItems(), true);
                }
                );

            mCmdDeleteSelected = new CmdGeneralAction(
                TextResources.CMD_REMOVE_SELECTED,
                delegate(object param)
                {
                    // Same confirmation as the Delete key, then the shared deletion routine that
                    // also restores focus.
                    if (Utils.GetUserConfirmationForDeletion(this))
                        mGridViewPGs_DeleteSelectedFilters();
                }
                );

            mCmdEnableAll = new CmdGeneralAction(
                TextResources.CMD_ENABLE_ALL,
                delegate(object param)
                {
                    // Each assignment goes through the filter's Enabled setter, so any change
                    // notification is raised once per filter.
                    foreach (IConfiguredParameterFilter filter in mComponent.Model.ParameterFilters)
                    {
                        filter.Enabled = true;
                    }
                });

            mCmdDisableAll = new CmdGeneralAction(
                TextResources.CMD_DISABLE_ALL,
                delegate(object param)
                {
                    foreach (IConfiguredParameterFilter filter in mComponent.Model.ParameterFilters)
                    {
                        filter.Enabled = false;
                    }
                });

            mCmdColumnConfig = new CmdGeneralAction(
                TextResources.CMD_COLUMN_CONFIG,
                delegate(object param)
                {
                    ColumnConfigurationWindow dlg = new ColumnConfigurationWindow(mComponent, this);
                    //
                    // display modal will trigger an update of the column
                    // configuration
                    //
                    DialogResult result = dlg.ShowDialog();
                    // On cancel the columns are left as they were; on OK the dialog has already
                    // updated the configuration list, so only the grid has to be re-applied.
                    if (result == DialogResult.OK)
                    {
                        AdjustColumnSelection();
                        mComponent.Model.SetDataDirty();
                    }
                });

            // Creation of tool tip controller used for providing tool tip info on grid control data items.
            // The tool tip content contains the name of the filter.
            mToolTipController = new ToolTipController();
            // Hover text over filter cells comes from mToolTipController_GetActiveObjectInfo.
            mGridControlPGs.ToolTipController = mToolTipController;
            mToolTipController.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(mToolTipController_GetActiveObjectInfo);

            // Multi-select editing is limited to the channel and enabled columns; the grid events
            // below forward cell-change and mouse events to this helper.
            this.multiSelectHelper = new XtraGridMultiSelectEditService(mGridViewPGs, new GridColumn[] { colChannel, colEnabled });
            this.keyboardNavigationParameterHelper = new XtraGridKeyboardNavigationService(mGridViewPGs);
            this.keyboardNavigationParameterPropertiesHelper = new XtraGridKeyboardNavigationService(mGridViewPGProperties);

            // Applies the stored visibility to the grid columns, which needs the column Tags set
            // above.
            this.AdjustColumnSelection();
        }

        //*************************************************************************
        //
        // \brief     Called when a command is executed.
        //
        //*************************************************************************
        void CommandHandlerSetGroup(object param)
        {
            // The command passes the target index boxed as an int.
            int groupIndex = (int)param;

            // SetGroupIndex is skipped when the index is unchanged, which avoids regrouping and
            // re-expanding the grid.
            if (groupIndex != mConfig.GroupIndex)
            {
                SetGroupIndex(groupIndex);
            }

            // Both commands are updated even when nothing changed, so each reports the same active
            // group index.
            mCmdGroupNone.CurrentGroupIndex = mConfig.GroupIndex;
            mCmdGroupChannel.CurrentGroupIndex = mConfig.GroupIndex;
        }

        void CommandHandlerAddFromDatabase(object param)
        {
            // Same body as the action given to mCmdAddFromDatabase: one filter is appended per
            // call.
            CmdAddDatabasePGFilter.ActionParams actionParams = (CmdAddDatabasePGFilter.ActionParams)param;
            mComponent.Model.CreateDatabaseParameterFilter(actionParams.item);
        }


        //*************************************************************************
        //
        // \brief     Called when a PG filter is removed
        //
        //*************************************************************************
        void PGFilters_OnFilterRemoved(object sender, IConfiguredParameterFilter data)
        {
            // Clears the copy buffer so a later Ctrl+V cannot clone a filter that was just
            // removed.
            mFilter2Copy.Clear();

            // Rebuilds the grid from the model list, because the removed row's indexes no longer
            // match.
            mGridControlPGs.RefreshDataSource();

            UpdatePropertiesViewSelectedItem();
        }

        //*************************************************************************
        //
        // \brief     Called when a PG filter is added.
        //
        //*************************************************************************
        void PGFilters_OnFilterAdded(object sender, IConfiguredParameterFilter data)
        {
            // The new row must be in the grid before its index is mapped to a row handle below.
            mGridControlPGs.RefreshDataSource();

            // Scrolling to the new filter selects and focuses it, so the properties view then
            // shows it.
            int index = mComponent.Model.ParameterFilters.IndexOf(data);
            PGFilters_ScrollToIndex(index);

            UpdatePropertiesViewSelectedItem();
        }

        //*************************************************************************
        //
        // \brief     Called when a PG Filter's property is changed.
        //
        //*************************************************************************
        void PGFilters_OnFilterPropertyChanged(object sender, IConfiguredParameterFilter data)
        {
            // A filter not found in the list gives -1 and is ignored.
            int index = mComponent.Model.ParameterFilters.IndexOf(data);
            if (index != -1)
            {
                // Refreshes only the changed row; the model index is turned into a row handle
                // first.
                mGridViewPGs.RefreshRow(mGridViewPGs.GetRowHandle(index));

                // A property change can switch fields between read-only and editable, so the
                // focusable columns are recomputed.
                Utils.SetFocusableColumns(mGridViewPGs);

                UpdatePropertiesViewSelectedItem();
            }
        }

        //*************************************************************************
        //
        // \brief     Adds all to the channel combo box
        //
        //*************************************************************************
        void addConfiguredChannelsToChannelCBox()
        {
            // Rebuilds the list from the configured channel count. For example, 2 channels give
            // "J1708 1", "J1708 2" and "J1708 all"; 0 channels give only "J1708 all". BeginUpdate
            // and EndUpdate bracket the rebuild.
            mInPlaceEditChannel.BeginUpdate();
            mInPlaceEditChannel.Items.Clear();

            for (int lineIndex = 1; lineIndex <= mComponent.GetConfiguredChannels(); lineIndex++)
            {
                mInPlaceEditChannel.Items.Add("J1708 " + lineIndex.ToString());
            }
            mInPlaceEditChannel.Items.Add("J1708 all");

            mInPlaceEditChannel.EndUpdate();
        }

        private void RemoveToBeInvisibleFilters()
        {
            // The manager is only needed for the one database query and is disposed right after.
            DBLibManager dbLibMngr = new DBLibManager(mComponent.ApplicationInterface.Application.Database);
            bool isVolvoDBAdded = Parameters.IsVolvoDBAdded(dbLibMngr);
            dbLibMngr.Dispose();

            // RuntimeIgnored is set to the opposite of the database check for every filter whose
            // ParameterType is not None. Filters with type None keep their flag, and filters
            // already in the right state are not reassigned.
            foreach (IConfiguredParameterFilter filter in mComponent.Model.ParameterFilters)
            {
                if (filter.ParameterType != Parameters.ParameterType.None)
                {
                    if (isVolvoDBAdded == true && filter.RuntimeIgnored == true)
                    {
                        filter.RuntimeIgnored = false;
                    }
                    else if (isVolvoDBAdded == false && filter.RuntimeIgnored == false)
                    {
                        filter.RuntimeIgnored = true;
                    }
                }
            }
        }

        private void mComponent_OnDatabaseChanged(object sender, EventArgs e)
        {
            // The flags change first; RefreshData then re-runs the custom row filter so the newly
            // ignored rows disappear and the restored rows return.
            RemoveToBeInvisibleFilters();
            mGridViewPGs.RefreshData();
        }

        //*************************************************************************
        //
        // \brief     Called when the component's configuration has changed.
        //
        //*************************************************************************
        void mComponent_OnConfigurationChanged(object sender, EventArgs e)
        {
            // The channel count may have changed, so the combo list is rebuilt before the grid
            // repaints.
            addConfiguredChannelsToChannelCBox();

            mGridViewPGs.RefreshData();

            UpdatePropertiesViewSelectedItem();

            // The hex display option may have changed, so the address list is regenerated in the
            // matching number format.
            this.InitInPlaceEditAddress();
        }

        //*************************************************************************
        //
        // \brief     Does additional initialization work for the in-place editor
        //            types.
        //
        //*************************************************************************

        void InitInPlaceEditors()
        {
            //
            // Initialize the enabled combo box and the channel column
            //
            mInPlaceEditEnabledCBox.Items.AddRange(new object[] { TextResources.TEXT_YES, TextResources.TEXT_NO });
            // Channel items depend on the configured channel count and are rebuilt again on each
            // configuration change.
            addConfiguredChannelsToChannelCBox();

            //
            // Initialize the page dropdown text
            //
            this.InitInPlaceEditPage();

            //
            // Initialize the rest of the combo boxes on the grid display
            //
            this.InitInPlaceEditAddress();
        }
        //*************************************************************************
        //
        // \brief     Does additional initialization work for the Address in-place editor
        //            dependent on the current hex display setting
        //
        //*************************************************************************

        void InitInPlaceEditAddress()
        {
            // The list has "*" at index 0, followed by all 256 byte values, so address i sits at
            // combo index i + 1. In hex mode 10 appears as "Ah", in decimal mode as "10"; both use
            // FilterBlockComponent.Culture.
            bool hexadecimalNumberDisplay = mComponent.ApplicationInterface.Application.Options.HexadecimalNumberDisplay;
            mInPlaceEditAddress.BeginUpdate();
            mInPlaceEditAddress.Items.Clear();

            mInPlaceEditAddress.Items.Add("*");
            for (Int32 i = 0; i < 256; i++)
            {
                mInPlaceEditAddress.Items.Add(((byte)i).ToString(hexadecimalNumberDisplay ? "X" : "d", FilterBlockComponent.Culture) + (hexadecimalNumberDisplay ? "h" : string.Empty));
            }

            mInPlaceEditAddress.EndUpdate();
        }

        //*************************************************************************
        //
        // \brief     Does additional initialization work for the Disp in-place editor
        //            dependent on the current channel set
        //
        //*************************************************************************
        void InitInPlaceEditDisp()
        {
            // The list depends on the channel of the focused filter, so it is rebuilt each time a
            // Disp editor opens.
            IConfiguredParameterFilter focusedFilter = GetSelectedItem(mGridViewPGs.FocusedRowHandle);
            int channel = focusedFilter.Channel;

            mInPlaceEditDisp.BeginUpdate();
            mInPlaceEditDisp.Items.Clear();
            mInPlaceEditDisp.Items.Add("*");
            string helpText = null;
            // Only byte values for which the dictionary reports a name for this channel are
            // listed, using the returned text; "*" is added first.
            for (Int32 i = 0; i < 256; i++)
            {
                if (mComponent.J1708Dictionary.GetDisplayFullName(channel, (byte)i, out helpText) == true)
                {
                    mInPlaceEditDisp.Items.Add(helpText);
                }
            }

            mInPlaceEditDisp.EndUpdate();
        }

        //*************************************************************************
        //
        // \brief     Does additional initialization work for the page in-place editor
        //
        //*************************************************************************
        void InitInPlaceEditPage()
        {
            mInPlaceEditPage.BeginUpdate();
            mInPlaceEditPage.Items.Clear();

            // The loop runs from 1 to 8, so the list holds "1" to "8" in that order.
            for (byte i = 1; i < 9; i++)
            {
                mInPlaceEditPage.Items.Add(i.ToString());
            }

            mInPlaceEditPage.EndUpdate();
        }
        //*************************************************************************
        //
        // \brief     Get the PG filter for the given row.
        //
        //*************************************************************************
        IConfiguredParameterFilter GetSelectedItem(int focusedRowHandle)
        {
            // The "as" cast yields null for any row that is not a parameter filter; the callers
            // check for null.
            return mGridViewPGs.GetRow(focusedRowHandle) as IConfiguredParameterFilter;
        }

        //*************************************************************************
        //
        // \brief     Updates the properties view based on the currently edited filters.
        //            When there is exactly one filter selected, the properties are
        //            shown, otherwise a message is displayed.
        //
        //*************************************************************************
        void UpdatePropertiesViewSelectedItem()
        {
            // Commits a pending properties edit to the previously shown item before the view's
            // rows are overwritten.
            mGridViewPGProperties.PostEditor();

            List<IConfiguredFilter> list = this.GetSelectedItems();

            // Only a single selection shows real properties; zero or several selections fall back
            // to the placeholders.
            if (list.Count == 1)
            {
                UpdatePropertiesView((IConfiguredParameterFilter)list[0]);
            }
            else
            {
                UpdatePropertiesView(null);
            }
        }

        void UpdatePropertiesView(IConfiguredParameterFilter item)
        {
            // Existing binding source rows are replaced by position instead of being cleared and
            // re-added. The item's property list must therefore have no more entries than the rows
            // added in the constructor.
            int count = 0;
            if (item != null)
            {
                mSelectedFilterName.DisplayText = item.Name;
                foreach (IFilterProperty prop in item.GetProperties())
                {
                    // Assigning by index replaces the row object in place, so grouping and the row
                    // count of the properties grid stay as they are.
                    mBindingSourcePGProperties[count++] = prop;
                }
            }
            else
            {
                // "-" matches the designer default shown when no single filter is selected.
                mSelectedFilterName.DisplayText = "-";
                foreach (IFilterProperty prop in mPropertyDescriptor.Properties)
                {
                    mBindingSourcePGProperties[count++] = prop;
                }
            }
        }

        //*******************************************************************
        //
        // IFilterControlView members
        //
        //*******************************************************************

        //
        // Control type the view should be shown for.
        //
        public ControlType Type { get { return ControlType.ParameterControl; } }

        //*************************************************************************
        //
        // \brief     The string that should be used for displaying the control.
        //
        //*************************************************************************
        public string DisplayText { get { return TextResources.TEXT_PARAMETER_FILTER; } }

        /// <summary>
        /// The view's image is the first entry of its image list.
        /// </summary>
        public int ImageIndex { get { return 0; } }

        //*************************************************************************
        //
        // \brief     Returns the control that contains this view.
        //
        //*************************************************************************
        public Control ParentControl { get { return mParentControl; } }

        //*************************************************************************
        //
        // \brief     Called when commands from this control are requested.
        //
        // \param[in] commands Contains the list of commands once the method
        //                     returns.
        // \param[in] menuGroup One of the strings 'File', 'Edit', 'View',
        //                      'Window' or 'Help'.
        //
        // \returns   True if the configured menu has an entry for the specified
        //            menu group, false otherwise.
        //
        //*************************************************************************
        public bool GetCommands(List<IMenuCommand> commands, string menuGroup)
        {
            // Enabled states are recomputed on every request from the live model and selection.
            // Only the "Edit" and "View" groups add entries; any other group returns false with
            // the list untouched.
            if (menuGroup == "Edit")
            {
                // Enable all, disable all and delete all need at least one filter; delete selected
                // needs at least one selected row.
                bool haveEntries = mComponent.Model.ParameterFilters.Count > 0;
                bool haveSelection = this.GetSelectedItems().Count > 0;

                // ** Set event based commands **

                mCmdEnableAll.Enabled = haveEntries;
                mCmdDisableAll.Enabled = haveEntries;
                mCmdDeleteAll.Enabled = haveEntries;
                mCmdDeleteSelected.Enabled = haveSelection;
                commands.Add(mCmdAddFromDatabase);
                commands.Add(mCmdAddRawPGFilter);
                commands.Add(mCmdAddPGRangeFilter);
                commands.Add(MenuCommands.Separator);
                commands.Add(mCmdEnableAll);
                commands.Add(mCmdDisableAll);
                commands.Add(MenuCommands.Separator);
                commands.Add(mCmdDeleteSelected);
                commands.Add(mCmdDeleteAll);


                return true;
            }
            else if (menuGroup == "View")
            {

                // ** Set grouping commands **

                commands.Add(MenuCommands.Separator);
                commands.Add(mCmdGroupNone);
                commands.Add(mCmdGroupChannel);
                commands.Add(MenuCommands.Separator);

                // column configuration
                commands.Add(mCmdColumnConfig);

                return true;
            }
            return false;
        }


        //*************************************************************************
        //
        // \brief     Retrieve all configuration filter items
        //
        //*************************************************************************
        public List<IConfiguredFilter> GetItems()
        {
            // Copies the model list into a list of the base filter interface, in model order,
            // including runtime-ignored filters that the grid hides.
            List<IConfiguredFilter> list = new List<IConfiguredFilter>();

            foreach (IConfiguredParameterFilter item in mComponent.Model.ParameterFilters)
            {
                list.Add(item);
            }
            return list;
        }

        //*************************************************************************
        //
        // \brief     Retrieve the selected configuration filter items
        //
        //*************************************************************************
        public List<IConfiguredFilter> GetSelectedItems()
        {
            // Utils reads the selected rows of the filter grid; UpdatePropertiesViewSelectedItem
            // and GetCommands use the count of this list.
            return Utils.GetSelectedGridRowItems(mGridViewPGs);
        }

        //*************************************************************************
        //
        // \brief     Sets the grouping index of the XtraGridControl containing
        //            the parameter filter list.
        //
        //*************************************************************************
        public void SetGroupIndex(int index)
        {
            // Only index 1 groups by channel. Any other value, including 0 and unexpected numbers,
            // clears all grouping but is still stored in the configuration as given.
            if (index == 1)
            {
                foreach (GridColumn column in mGridViewPGs.Columns)
                {
                    // Every column's grouping is cleared first so that the channel column is the
                    // only grouped column.
                    column.GroupIndex = -1;
                }
                colChannel.GroupIndex = 0;
            }
            else
            {
                foreach (GridColumn column in mGridViewPGs.Columns)
                {
                    column.GroupIndex = -1;
                }
            }
            // Stored in the configuration so the choice is kept with the component's settings and
            // read back by GetGroupIndex.
            mConfig.GroupIndex = index;
            mGridViewPGs.ExpandAllGroups();
        }

        //*************************************************************************
        //
        // \brief     Gets the grouping index of the XtraGridControl containing
        //            the parameter filter list.
        //
        //*************************************************************************
        public int GetGroupIndex()
        {
            return mConfig.GroupIndex;
        }

        public string GetOverviewText()
        {
            // Builds text of the form "J1708 1 (A, B); J1708 2 (C)" from the enabled filters,
            // where A, B and C are the filters' ParameterText. Filters with the wildcard channel
            // are shown as "J1708 (…)"; with no enabled filters the result is an empty string.
            StringBuilder result = new StringBuilder();

            //
            // Go through all filters.
            //

            SortedDictionary<int, List<IConfiguredParameterFilter>> activeFilters = new SortedDictionary<int, List<IConfiguredParameterFilter>>();
            // Buckets enabled filters by channel. The SortedDictionary orders the channels
            // ascending, while filters keep model order within each bucket.
            foreach (IConfiguredParameterFilter filter in mComponent.Model.ParameterFilters)
            {
                // Skip disabled filters.
                if (filter.Enabled)
                {
                    // Add channel bucket, if needed.
                    if (!activeFilters.ContainsKey(filter.Channel))
                    {
                        List<IConfiguredParameterFilter> channelList = new List<IConfiguredParameterFilter>();
                        activeFilters.Add(filter.Channel, channelList);
                    }

                    // Add parameter filter.
                    activeFilters[filter.Channel].Add(filter);
                }
            }

            //
            // Go through lists.
            //
            foreach (KeyValuePair<int, List<IConfiguredParameterFilter>> channelList in activeFilters)
            {
                // Add channel name.
                if (channelList.Key == ApplicationChannel.CHANNEL_WILDCARD)
                {
                    result.Append("J1708 (");
                }
                else
                {
                    result.Append("J1708 " + channelList.Key + " (");
                }

                // Add all parameter filters.
                foreach (IConfiguredParameterFilter filter in channelList.Value)
                {
                    result.Append(filter.ParameterText);
                    result.Append(", ");
                }

                // Remove last ", "
                if (result.Length > 0)
                {
                    // Each bucket holds at least one filter, so this removes the trailing ", "
                    // after its last entry.
                    result.Length -= 2;
                }

                result.Append("); ");
            }

            // Remove last semicolon.
            if (result.Length > 0)
            {
                // Drops the final "; " after the last channel group; the check keeps an empty
                // result from being shortened.
                result.Length -= 2;
            }

            return result.ToString();
        }
        /// <summary>
        /// Returns the configuration's own list, so changes made through it by the column dialog
        /// change the stored configuration directly.
        /// </summary>
        public List<IConfiguredColumn> GetColumns()
        {
            return mConfig.ColumnConfig;
        }

        public ColumnInfoMap GetColumnInfoMap()
        {
            // Same map that InitializeView used to set the column tags, captions and tooltips.
            return ParameterColumnInfoMap.Instance();
        }

        void AdjustColumnSelection()
        {
            // Columns whose type has no configuration entry are treated as visible.
            List<IConfiguredColumn> list = GetColumns();

            foreach (GridColumn col in this.mGridViewPGs.Columns)
            {
                IConfiguredColumn find = list.Find(delegate(IConfiguredColumn param)
                    {
                        return param.Type == (FilterColType)col.Tag;
                    });
                if (find == null || find.Visible == true)
                {
                    if (!col.Visible)
                    {
                        // A newly shown column is placed right after the nearest visible column
                        // with a lower Tag number, searching down to 1, or at position 0 if none
                        // is visible. For example, showing Tag 5 while Tag 4 is hidden and Tag 3
                        // sits at visible index 2 puts it at index 3.
                        int visPos = 0;
                        for (int i = ((int)col.Tag) - 1; i > 0; i--)
                        {
                            GridColumn visCandidate = null;
                            foreach (GridColumn findCol in mGridViewPGs.Columns)
                            {
                                if ((int)findCol.Tag == i)
                                {
                                    visCandidate = findCol;
                                    break;
                                }
                            }
                            if ((visCandidate != null) && visCandidate.Visible)
                            {
                                visPos = visCandidate.VisibleIndex + 1;
                                break;
                            }
                        }
                        // The index is set before Visible so the column appears at the computed
                        // position.
                        col.VisibleIndex = visPos;
                        col.Visible = true;
                    }
                }
                else
                {
                    if (col.Visible)
                    {
                        col.Visible = false;
                    }
                }
            }
        }

        //=========================================================================
        // Private methods
        //=========================================================================

        #region Grid Events

        //*************************************************************************
        //
        // \brief     Called when a value has been changed in the parameter grid
        //
        //*************************************************************************
        void mGridViewPGs_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Passes the change to the multi-select helper, which may apply it to the other
            // selected rows for the channel and enabled columns.
            this.multiSelectHelper.CellValueChanged(e);
        }

        //*************************************************************************
        //
        // \brief     Called when the mouse is pressed down in the parameter grid.
        //
        //*************************************************************************
        void mGridViewPGs_MouseDown(object sender, MouseEventArgs e)
        {
            // The check box editor is opened on mouse down so one click toggles it; the
            // multi-select helper then sees the same event.
            Utils.ShowCheckBoxEditorOnMouseDown(mGridViewPGs, e);
            this.multiSelectHelper.MouseDown(e);
        }
        void mGridViewPGs_MouseUp(object sender, MouseEventArgs e)
        {
            // Mouse up may resort the enabled column through Utils before the multi-select helper
            // handles the event.
            Utils.ResortEnabledColumnOnMouseUp(mGridViewPGs, e);
            this.multiSelectHelper.MouseUp(e);
        }

        void mGridViewPGs_DeleteSelectedFilters()
        {
            // Row handles are captured before deletion, because the selection itself is gone
            // afterwards.
            int[] rows = mGridViewPGs.GetSelectedRows();
            if (rows.Length < 1)
            {
                return;
            }

            mComponent.Model.DeleteFilters(GetSelectedItems(), true);

            int newIndex;
            // After deletion the first selected handle points at the row that followed the deleted
            // block. For example, deleting rows 2 and 3 of 5 leaves handle 2 valid and focuses the
            // old row 4; deleting rows 3 and 4 of 5 makes handle 3 invalid, so the last row,
            // handle 2, is focused instead.
            if (mGridViewPGs.IsValidRowHandle(rows[0]))
            {
                newIndex = rows[0];
            }
            else
            {
                newIndex = mGridViewPGs.DataRowCount - 1;
            }
            // An empty grid gives -1 here, and the selection and focus are left alone.
            if (newIndex >= 0)
            {
                mGridViewPGs.ClearSelection();
                mGridViewPGs.SelectRow(newIndex);
                mGridViewPGs.FocusedRowHandle = newIndex;
            }
        }

        void mGridViewPGs_KeyDown(object sender, KeyEventArgs e)
        {
            // Deletion asks for confirmation first; the key press is suppressed even if the user
            // declines.
            if (e.KeyCode == Keys.Delete)
            {
                if (Utils.GetUserConfirmationForDeletion(this))
                    mGridViewPGs_DeleteSelectedFilters();
                e.SuppressKeyPress = true;
            }
            else if (e.Control && e.KeyCode == Keys.C)
            {
                // Stores the list of selected filters, not copies; the clones are made at paste
                // time, so edits made in between are included.
                mFilter2Copy = this.GetSelectedItems();
                e.SuppressKeyPress = true;
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                // Pasting with an empty buffer passes an empty list to the model.
                mComponent.Model.CreateClonedFilters(mFilter2Copy);
                e.SuppressKeyPress = true;
            }
        }

        //*************************************************************************
        //
        // \brief     Called when an editor is about to be shown for the properties
        //            list.
        //
        //*************************************************************************
        void mGridViewPGProperties_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Only the value column can hold an editor; read-only properties cancel it here.
            if (mGridViewPGProperties.FocusedColumn.Name == "colValue")
            {
                // The grid row is mapped to its binding source position so that grouping does not
                // shift the lookup.
                IFilterProperty prop = mBindingSourcePGProperties[mGridViewPGProperties.GetDataSourceRowIndex(mGridViewPGProperties.FocusedRowHandle)] as IFilterProperty;
                if (prop != null && prop.ReadOnly == true)
                {
                    e.Cancel = true;
                }
            }
        }

        //*************************************************************************
        //
        // \brief     Called for each cell before it is drawn.
        //
        //*************************************************************************
        void mGridViewPGs_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // The row's filter is handed to the shared drawing routine; rows that are not filters
            // are left to the default drawing.
            IConfiguredParameterFilter item = GetSelectedItem(e.RowHandle);
            if (item != null)
            {
                Drawing.DrawPGFilterCell(item, e);
            }
        }

        void mGridViewPGs_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Recomputes which columns can take focus on the newly focused filter's row.
            Utils.SetFocusableColumns(mGridViewPGs);
        }

        void mGridViewPGProperties_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Group rows give a negative index, and the value column then stays focusable.
            int rowIndex = mGridViewPGProperties.GetDataSourceRowIndex(mGridViewPGProperties.FocusedRowHandle);
            IFilterProperty prop = rowIndex < 0 ? null : mBindingSourcePGProperties[rowIndex] as IFilterProperty;
            if (prop != null && prop.ReadOnly == true)
            {
                // Keeps keyboard focus off read-only values, which ShowingEditor would refuse to
                // edit anyway.
                colValue.OptionsColumn.AllowFocus = false;
            }
            else
            {
                colValue.OptionsColumn.AllowFocus = true;
            }
        }

        void mGridViewPGProperties_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Negative handles are group rows and are left unstyled; read-only property rows are
            // drawn gray.
            int rowIndex = mGridViewPGProperties.GetDataSourceRowIndex(e.RowHandle);
            IFilterProperty prop = (e.RowHandle < 0 || rowIndex < 0) ? null : mBindingSourcePGProperties[rowIndex] as IFilterProperty;
            if (prop != null && e.RowHandle >= 0 &&
                prop.ReadOnly == true)
            {
                e.Appearance.ForeColor = Color.Gray;
            }
        }

        void mGridViewPGs_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // A cell is grayed when the filter reports a read-only property whose type matches the
            // column's Tag. Several matches still give gray.
            IConfiguredParameterFilter item = GetSelectedItem(e.RowHandle);
            if (item == null || e.Column == null)
            {
                return;
            }

            List<IFilterProperty> properties = item.GetProperties();
            foreach (IFilterProperty prop in properties)
            {
                if (prop.Type.Equals((FilterColType)e.Column.Tag) && prop.ReadOnly == true)
                {
                    e.Appearance.ForeColor = Color.Gray;
                }
            }
        }

        void mGridViewPGProperties_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Only value cells of the properties grid are looked at here.
            if (e.Column.Name != "colValue")
            {
                return;
            }

            // Group rows map to a negative index and are skipped before the binding source is
            // read.
            int rowIndex = mGridViewPGProperties.GetDataSourceRowIndex(e.RowHandle);
            if (rowIndex < 0)
            {
                return;
            }

            IFilterProperty prop = mBindingSourcePGProperties[mGridViewPGProperties.GetDataSourceRowIndex(e.RowHandle)] as IFilterProperty;
            if (prop == null || prop.ReadOnly == true)
            {
                return;
            }
        }

        void mGridViewPGProperties_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // Chooses the editor from the focused property's type instead of a fixed column
            // editor, since each row of the value column holds a different property.
            if (mGridViewPGProperties.FocusedColumn.Name != "colValue")
            {
                return;
            }

            // Read-only and missing properties keep the default editor.
            IFilterProperty prop = mBindingSourcePGProperties[mGridViewPGProperties.GetDataSourceRowIndex(mGridViewPGProperties.FocusedRowHandle)] as IFilterProperty;
            if (prop != null && prop.ReadOnly == true)
            {
                return;
            }
            if (prop == null)
                return;

            // The channel property uses the channel combo box and the enabled property the yes/no
            // box; database and name properties keep the default editor.
            switch (prop.Type)
            {
                case FilterColType.ParameterId:
                    e.RepositoryItem = mInPlaceEditParameter;
                    break;
                case FilterColType.ParameterChannel:
                    e.RepositoryItem = mInPlaceEditChannel;
                    break;
                case FilterColType.ParameterEnabled:
                    e.RepositoryItem = mInPlaceEditEnabledCBox;
                    break;
                case FilterColType.ParameterDatabase:
                case FilterColType.ParameterName:
                    break;
                case FilterColType.ParameterSrcDisp:
                    // The Disp list is rebuilt for the focused filter's channel just before use.
                    this.InitInPlaceEditDisp();
                    e.RepositoryItem = mInPlaceEditDisp;
                    break;
                case FilterColType.ParameterSrcAddr:
                    // The address list is regenerated on each open so it follows the current hex
                    // display option.
                    this.InitInPlaceEditAddress();
                    e.RepositoryItem = mInPlaceEditAddress;
                    break;
                case FilterColType.ParameterPage:
                    e.RepositoryItem = mInPlaceEditPage;
                    break;
                default:
                    break;
            }
        }

        void mGridViewPGs_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // Only the SrcDisp column needs a fresh list; it depends on the focused row's channel,
            // which may differ from the last row edited.
            FilterColType colType = (FilterColType)e.Column.Tag;
            if (colType != FilterColType.ParameterSrcDisp)
                return;
            InitInPlaceEditDisp();
        }
        //*************************************************************************
        //
        // \brief     Called when an editor is about to be shown for the PG grid.
        //
        //*************************************************************************
        void mGridViewPGs_ShowingEditor(object sender, CancelEventArgs e)
        {
            // The first property whose type matches the focused column's Tag decides, and
            // read-only cancels the editor. A column without a matching property keeps the grid's
            // default behavior.
            IConfiguredParameterFilter item = GetSelectedItem(mGridViewPGs.FocusedRowHandle);
            if (item == null || mGridViewPGs.FocusedColumn == null)
            {
                return;
            }

            List<IFilterProperty> properties = item.GetProperties();
            foreach (IFilterProperty prop in properties)
            {
                if (prop.Type == (FilterColType)mGridViewPGs.FocusedColumn.Tag)
                {
                    if (prop.ReadOnly == true)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        e.Cancel = false;
                    }
                    return;
                }
            }
        }

        IConfiguredParameterFilter GetPGByRowHandle(int rowHandle)
        {
            // Negative handles are group rows and have no filter.
            if (rowHandle < 0)
            {
                return null;
            }
            // Uses the data source index, which matches the model list because the grid is bound
            // directly to it.
            int index = mGridViewPGs.GetDataSourceRowIndex(rowHandle);
            if (mComponent.Model.ParameterFilters.Count > 0 && index >= 0)
            {
                return mComponent.Model.ParameterFilters[index];
            }
            return null;
        }

        void mToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl == mGridControlPGs)
            {
                // The grid's focused view is asked which part lies under the mouse; only row cells
                // get a tooltip.
                GridView view = mGridControlPGs.FocusedView as GridView;
                GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);
                if (hitInfo.InRowCell == true)
                {
                    IConfiguredParameterFilter pg = GetPGByRowHandle(hitInfo.RowHandle);
                    if (pg != null)
                    {
                        // Set tool tip content "RowHandle - Column name"
                        string toolTipTitle = hitInfo.RowHandle.ToString() + " - " + hitInfo.Column.ToString();
                        // Set tool tip content to the filter name
                        string toolTipDescription = pg.Name; ;
                        // The title shows the row handle and column, and the body shows the
                        // filter's name.
                        e.Info = new ToolTipControlInfo(toolTipTitle, toolTipDescription);
                    }
                }
            }
        }


        /// <summary>
        /// Every name cell shown gets its value as text.
        /// </summary>
        void mGridViewPGs_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == colName)
            {
                // Convert.ToString turns a null value into an empty string.
                e.DisplayText = Convert.ToString(e.Value);
            }
        }

        //*************************************************************************
        //
        // \brief     Custom sort for alphabetical group order.
        //
        //*************************************************************************
        void mGridViewPGProperties_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            // Every pair of group values is reported equal, so this custom sort adds no ordering
            // of its own among the groups.
            if (e.Column.FieldName == "Group")
            {
                e.Result = 0;
                e.Handled = true;
            }
        }
        #endregion

        #region In-Place Editing and Validation

        void mContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Utils fills and enables the context menu for this view; it may cancel the opening
            // through e.
            Utils.InitializeContextMenuEdit(this, mContextMenuStrip, e);
        }

        void mInPlaceEditPG_Validating(object sender, CancelEventArgs e)
        {
            // Cleared at the start so a message from an earlier failed edit is not shown for this
            // one.
            mCurrentValidationError = "";

            string errorText = "";

            // The message is picked before validation: the range text for range filters, the
            // single id text otherwise.
            IConfiguredParameterFilter pg = GetSelectedItem(mGridViewPGs.FocusedRowHandle);
            if (pg != null && pg.ConfigEvent != null && pg.ConfigEvent is IConfiguredJ1587ParameterRange)
            {
                errorText = TextResources.TEXT_MSG_INVALID_PID_RANGE;
            }
            else
            {
                errorText = TextResources.TEXT_MSG_INVALID_PID;
            }

            //
            // Validate
            //
            TextEdit textEdit = sender as TextEdit;
            // A missing editor, filter or configured event always fails, using the message chosen
            // above.
            if (textEdit == null || pg == null || pg.ConfigEvent == null)
            {
                mCurrentValidationError = errorText;
                e.Cancel = true;
                return;
            }

            bool valid = false;
            IConfiguredEvent ev = pg.ConfigEvent;
            // Range filters need text that parses as a valid range and single parameter filters
            // need text that parses as one id. Both parsers follow the hex display option; the
            // parsed values are discarded and only the result is used.
            if (ev is IConfiguredJ1587ParameterRange)
            {
                UInt32 min, max;
                Parameters.ParameterType type;
                valid = Utils.GetValidParameterRangeFromHexDecText(
                    textEdit.Text,
                    mComponent.ApplicationInterface.Application.Options.HexadecimalNumberDisplay,
                    out min,
                    out max,
                    out type);
            }
            else if (ev is IConfiguredJ1587Parameter)
            {
                UInt32 paramGroup;
                Parameters.ParameterType type;
                valid = Utils.GetValidParameterFromHexDecText(
                    textEdit.Text,
                    mComponent.ApplicationInterface.Application.Options.HexadecimalNumberDisplay,
                    out paramGroup,
                    out type);
            }

            // An event of any other type leaves valid false and also fails.
            if (!valid)
            {
                mCurrentValidationError = errorText;
                e.Cancel = true;
                return;
            }
        }


        void mGridViewPGs_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            // Shows the message from the last Validating handler and then resets it to null, so a
            // later exception without a new message keeps the grid's own error text.
            if (mCurrentValidationError != null)
            {
                e.ErrorText = mCurrentValidationError;

                mCurrentValidationError = null;
            }
            // The error is shown to the user, and the grid keeps the editor open with the invalid
            // text.
            e.ExceptionMode = ExceptionMode.DisplayError;
        }

        //*************************************************************************
        //
        // \brief     Will be called when the enabled checkbox is changed.  For
        //            this control, we want the edit to take effect immediately
        //            when they click the checkbox instead of them having to lose
        //            focus on the control first.
        //
        //*************************************************************************
        void mInPlaceEditEnabled_CheckedChanged(object sender, EventArgs e)
        {
            mGridViewPGs.PostEditor();
        }

        void mInPlaceEditEnabledProperty_CheckedChanged(object sender, EventArgs e)
        {
            // This check box serves the properties grid; the filter grid is posted first, then the
            // properties grid.
            mGridViewPGs.PostEditor();
            mGridViewPGProperties.PostEditor();
        }

        void mInPlaceEditPG_Leave(object sender, EventArgs e)
        {
            // Commits the parameter text as soon as its editor loses focus.
            mGridViewPGs.PostEditor();
        }

        #endregion

        #region Drag/Drop

        //*************************************************************************
        //
        // \brief     Called when a drag is happening in the PG control.
        //
        //*************************************************************************
        void mGridControlPGs_DragOver(object sender, DragEventArgs e)
        {
            // Checks the drag data only on the first DragOver after the flag was cleared. The
            // check also fills mDataExchangeClient, which DragDrop depends on.
            if (mIsDragOver)
            {
                return;
            }
            mIsDragOver = true;

            IDataObject data = (DataObject)e.Data;
            // Only copy drops are offered; invalid data is refused.
            e.Effect = IsValidDropData(data) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        //*************************************************************************
        //
        // \brief     Called when a drag leaves the PG control.
        //
        //*************************************************************************
        void mGridControlPGs_DragLeave(object sender, EventArgs e)
        {
            // Clearing the flag makes the next entry check the drag data again.
            mIsDragOver = false;
        }

        //*************************************************************************
        //
        // \brief     Called when a drop is performed in the PG control.
        //
        //*************************************************************************
        void mGridControlPGs_DragDrop(object sender, DragEventArgs e)
        {
            mIsDragOver = false;

            // Uses the symbols extracted in IsValidDropData during DragOver, not e.Data, so the
            // drop depends on that earlier check. One filter is appended per symbol.
            foreach (DataExchangeInfo item in mDataExchangeClient.DropedSymbols)
            {
                mComponent.Model.CreateDatabaseParameterFilter(item.Item);
            }
        }

        //*************************************************************************
        //
        // \brief     Checks dropped data for validity.
        //
        //*************************************************************************
        private bool IsValidDropData(IDataObject data)
        {
            // Only format 0 and the list format are accepted; any other format is refused without
            // extracting anything.
            int format = JaldaNex.DataExchange.DragAndDrop.ExtractTransferFormat(data);

            if (format == 0 || format == TransferFormat.LIST)
            {
                JaldaNex.DataExchange.DragAndDrop.Drop(data,
                                                mDataExchangeClient);

                // Data that yields no symbols counts as invalid, so an empty drop is refused.
                if (mDataExchangeClient.DropedSymbols.Count == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else return false;
        }

        //*************************************************************************
        //
        // \brief     Called when the mouse is moved in the PG grid
        //
        //*************************************************************************
        void mGridControlPGs_MouseMove(object sender, MouseEventArgs e)
        {
            // Nothing happens without a prior mouse down in the grid or without the left button
            // held.
            if (mDragHitInfo == null)
            {
                return;
            }

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // The rectangle has the system drag size and is centred on the point where the button
            // was pressed; leaving it counts as the start of a drag.
            Rectangle dragRect = new Rectangle(
                new Point(mDragHitInfo.HitPoint.X - SystemInformation.DragSize.Width / 2,
                mDragHitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);

            // Only a drag that began in a row cell counts; header and group clicks are ignored.
            if (!dragRect.Contains(e.Location) && mDragHitInfo.InRowCell == true)
            {
                mIsDragOver = false;

                List<IConfiguredFilter> items = this.GetSelectedItems();
            }
        }

        //*************************************************************************
        //
        // \brief     Called when the mouse is pressed down in the PG grid
        //
        //*************************************************************************
        void mGridControlPGs_MouseDown(object sender, MouseEventArgs e)
        {
            // Recorded on every press, inside or outside row cells; MouseMove checks InRowCell
            // later.
            mDragHitInfo = mGridViewPGs.CalcHitInfo(e.Location);
        }

        #endregion

        #region in-place editors

        void mInPlaceEnabledCBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Commits the yes/no choice as soon as it is picked.
            this.mGridViewPGProperties.PostEditor();
        }
        void mInPlaceEditChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The channel combo box serves both grids, so both are posted; the one with no open
            // editor is unaffected.
            this.mGridViewPGs.PostEditor();
            this.mGridViewPGProperties.PostEditor();
            if (mGridViewPGs.GroupedColumns.Contains(colChannel))
            {
                //
                // When grouping by channel make sure the rows are regouped immediately.
                // The call in the LostFocus is to late because the position of the
                // column changes already then.
                //
                if (!this.mGridViewPGs.OptionsView.ShowGroupedColumns)
                {
                    mGridViewPGs.RefreshData();
                }
            }
        }

        void mGridViewEditAddress_SelectionChanged(object sender, EventArgs e)
        {
            // The address combo box is likewise shared by both grids, and both are posted as soon
            // as a value is picked.
            this.mGridViewPGs.PostEditor();
            this.mGridViewPGProperties.PostEditor();
        }
        #endregion

        //*************************************************************************
        //
        // \brief     Non-generic selection changed event handler.
        //
        //*************************************************************************
        void mGridViewPGs_SelectionChanged(object sender, EventArgs e)
        {
            // The open properties editor is closed before the view switches to a new selection, so
            // it does not stay bound to the old row.
            mGridViewPGProperties.CloseEditor();
            UpdatePropertiesViewSelectedItem();
        }

        void mInPlaceEditDisp_Validating(object sender, CancelEventArgs e)
        {
            // "*" is accepted without a check; any other text must pass the focused filter's own
            // check.
            mCurrentValidationError = "";

            ComboBoxEdit comboBoxEdit = sender as ComboBoxEdit;
            IConfiguredParameterFilter filter = GetSelectedItem(mGridViewPGs.FocusedRowHandle);
            if (!comboBoxEdit.Text.Equals("*"))
            {
                if (filter.IsSrcDispValid(comboBoxEdit.Text) == false)
                {
                    mCurrentValidationError = TextResources.TEXT_MSG_INVALID_INPUT;
                    e.Cancel = true;
                }
            }
        }

        void mInPlaceEditAddress_Validating(object sender, CancelEventArgs e)
        {
            // The text must parse as an address under the current hex display option; the parsed
            // value is discarded.
            mCurrentValidationError = "";

            ComboBoxEdit comboBoxEdit = sender as ComboBoxEdit;
            int address = 0;
            if (Utils.AddressFromText(comboBoxEdit.Text,
                mComponent.ApplicationInterface.Application.Options.HexadecimalNumberDisplay,
                ref address) == false)
            {
                mCurrentValidationError = TextResources.TEXT_MSG_INVALID_ADDRESS;
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Posts all editors in the grids, and also closes property grid editor
        /// 
        /// Usefull to post editors before saving the data
        /// </summary>
        public void PostEditors()
        {
            // Both grids are posted before either is closed, so pending values in each are
            // committed first.
            mGridViewPGProperties.PostEditor();
            mGridViewPGs.PostEditor();
            mGridViewPGProperties.CloseEditor();
            mGridViewPGs.CloseEditor();
        }

        void mGridViewPGs_CustomRowFilter(object sender, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e)
        {
            // The list source row indexes the model list directly, because the grid is bound to
            // it.
            IConfiguredParameterFilter paramFilter = mComponent.Model.ParameterFilters[e.ListSourceRow];

            // Runtime-ignored filters are hidden but stay in the model, so GetItems, delete all
            // and the enable commands still include them.
            e.Visible = !paramFilter.RuntimeIgnored;

            // Handled tells the grid to use this visibility instead of its own filter rules.
            e.Handled = true;
        }

        #region implement IDisposable
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The handler is removed before the controller is disposed; the controller exists
                // only after InitializeView, hence the null check.
                if (mToolTipController != null)
                {
                    mToolTipController.GetActiveObjectInfo -= new ToolTipControllerGetActiveObjectInfoEventHandler(mToolTipController_GetActiveObjectInfo);
                    mToolTipController.Dispose();
                }
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Function to scroll to end of grid, and focus the element with index<param name="index"></param>
        /// </summary>
        /// <param name="index"></param>
        private void PGFilters_ScrollToIndex(int index)
        {
            // The model index is turned into a row handle, and that row is scrolled into view,
            // made the only selection and focused, which updates the properties view through the
            // selection events.
            mGridViewPGs.MakeRowVisible(mGridViewPGs.GetRowHandle(index), false);
            mGridViewPGs.ClearSelection();
            mGridViewPGs.SelectRow(mGridViewPGs.GetRowHandle(index));
            mGridViewPGs.FocusedRowHandle = mGridViewPGs.GetRowHandle(index);
        }
        #endregion
    }
}
