/*
 * Shows the model's PDU filters in the left grid and the properties of one selected filter in the
 * grouped right grid, and builds the edit and view menu commands for them. InitializeView must run
 * after construction and before any handler or command is used, because it stores the component
 * and configuration, binds the filter grid to the model list and subscribes to that list's add,
 * remove and property-changed events. Those events and every selection change call
 * UpdatePropertiesViewSelectedItem, which reloads the property grid. Copy fills mFilter2Copy,
 * which paste clones and the removal and database-change handlers prune; drag and drop parses data
 * through a data-exchange client and creates filters from what it collected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using JaldaNex.DataExchange;
using JaldaNex.FlexRay.FilterBlock.Controls;
using JaldaNex.FlexRay.FilterBlock.Utils;
using Vector.Common.DevExpress;

namespace JaldaNex.FlexRay.FilterBlock
{
    /// <summary>
    /// The filter control for PDUs.
    /// </summary>
    internal partial class PDUFilterControl : UserControl, IFilterControlView
    {
        // The filter component
        private FilterBlockComponent mComponent;

        // Parent control
        private System.Windows.Forms.TabPage mParentControl;

        // Control configuration
        private PDUControlConfiguration mConfig;

        // All filter to copy
        private List<IConfiguredFilter> mFilter2Copy = new List<IConfiguredFilter>();

        /// <summary>
        /// Menu commands created in InitializeView; GetCommands sets their Enabled flags each time
        /// a menu is assembled, so they stay null until InitializeView has run.
        /// </summary>
        private CmdGeneralAction mCmdEnable            = null;
        private CmdGeneralAction mCmdDisable           = null;
        private CmdGeneralAction mCmdEnableAll         = null;
        private CmdGeneralAction mCmdDisableAll        = null;
        private CmdGeneralAction mCmdPaste             = null;
        private CmdGeneralAction mCmdCopy              = null;
        private CmdGeneralAction mCmdSelectAll         = null;

        // Informationen of drag and drop
        private GridHitInfo mDragHitInfo = null;
        /// <summary>
        /// Set by the first DragOver so the drop data is parsed once per drag entry rather than on
        /// each DragOver event; cleared on DragLeave, on drop and when a drag starts from this
        /// grid.
        /// </summary>
        private bool mIsDragOver = false;

        // Drag and drop client
        private PDUDataExchangeClient mDataExchangeClient = null;

        /// <summary>
        /// Commands for adding from the database, deleting, choosing the grouping and setting the
        /// update bit of the selected filters.
        /// </summary>
        private CmdAddPDUFilter      mCommandAddFromDatabase = null;
        private CmdGeneralAction     mDeleteSelectedFilters  = null;
        private CmdSetViewGroup      mCommandGroupNone       = null;
        private CmdSetViewGroup      mCommandGroupChannel    = null;
        private CmdGeneralAction     mCommandSetUBit_0 = null;
        private CmdGeneralAction     mCommandSetUBit_1 = null;
        private CmdGeneralAction     mCommandSetUBit_Ignore = null;
       
        /// <summary>
        /// Created in InitializeView and attached to the filter grid; Dispose unsubscribes and
        /// disposes it.
        /// </summary>
        private ToolTipController mToolTipController  = null;

        // Data source of control view
        private PDUPropertyDescriptorList mPropertyDescriptor = null;

        // Provides multi edit selection related to the XtraGrid.
        private XtraGridMultiSelectEditService mMultiSelectEditService = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public PDUFilterControl()
        {
            // The designer has to build the grids before the property grid can be given a data
            // source.
            InitializeComponent();

            // The descriptor list's properties are the property grid's default source, restored by
            // UpdatePropertiesView whenever zero or several filters are selected.
            mPropertyDescriptor = new PDUPropertyDescriptorList();
            mGridControlPDUProperties.DataSource = mPropertyDescriptor.Properties;
        }

        /// <summary>
        /// Init view
        /// </summary>
        /// <param name="component"></param>
        /// <param name="parentControl"></param>
        public void InitializeView(FilterBlockComponent component, TabPage parentControl)
        {
            // Component, tab page and configuration are stored first because all later steps and
            // handlers read these fields.
            mComponent = component;
            mParentControl = parentControl;
            // The as-cast gives null for any other configuration type; SetGroupIndex and the
            // grouping commands below read mConfig.GroupIndex, so this method relies on a
            // PDUControlConfiguration being returned.
            mConfig = mComponent.ApplicationInterface.Configuration.GetControlConfiguration(ControlType.PDUControl) as PDUControlConfiguration;

            // Fills the update-bit combo box before any editor can show it.
            InitInPlaceEditors();

            // Applies the saved grouping from the configuration before the grid receives its data.
            SetGroupIndex(mConfig.GroupIndex);
            mDataExchangeClient = new PDUDataExchangeClient(mComponent);

            // Binds the grid directly to the model's filter list; row handles are mapped back to
            // list indexes through GetDataSourceRowIndex in GetPDUByRowHandle and the draw and
            // editor handlers.
            mGridControlPDUs.DataSource = mComponent.Model.PDUFilters;

            // Tip content is supplied on demand by mToolTipController_GetActiveObjectInfo.
            mToolTipController = new XtraToolTipController();
            mGridControlPDUs.ToolTipController = mToolTipController;
            mToolTipController.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(mToolTipController_GetActiveObjectInfo);

            // Makes the focused row the only selected row so selection and focus agree from the
            // start.
            mGridViewPDUs.ClearSelection();
            mGridViewPDUs.SelectRow(mGridViewPDUs.FocusedRowHandle);

            // Subscribes to model changes so both grids refresh when filters are edited, added or
            // removed, and so a database change can prune the copy buffer.
            mComponent.Model.PDUFilters.OnFilterPropertyChanged += new GenericFilterList<IConfiguredPDUFilter>.FilterPropertyChangedHandler(PDUFilters_OnFilterPropertyChanged);
            mComponent.Model.PDUFilters.OnFilterAdded += new GenericFilterList<IConfiguredPDUFilter>.FilterAddedHandler(PDUFilters_OnFilterAdded);
            mComponent.Model.PDUFilters.OnFilterRemoved += new GenericFilterList<IConfiguredPDUFilter>.FilterRemovedHandler(PDUFilters_OnFilterRemoved);
            mComponent.OnDatabaseChanged += new EventHandler(mComponent_OnDatabaseChanged);

            // Commands
            mCommandAddFromDatabase = new CmdAddPDUFilter(mComponent, CommandHandlerAddPDUFilter);

            // Deletion asks the user first; DeleteSelectedFilters runs only after confirmation.
            mDeleteSelectedFilters = new CmdGeneralAction(TextResources.CMD_DELETE, param =>
                {
                    if (Helper.GetUserConfimationForDeletion(this))
                    {
                        DeleteSelectedFilters();
                    }
                });

            // Each grouping command gets the current index and its own value, 0 for no grouping
            // and 1 for grouping by channel, the two cases SetGroupIndex distinguishes;
            // CommandHandlerSetGroup keeps their CurrentGroupIndex in step afterwards.
            mCommandGroupNone       = new CmdSetViewGroup(CommandHandlerSetGroup, mConfig.GroupIndex, 0, TextResources.CMD_GROUP_NONE);
            mCommandGroupChannel    = new CmdSetViewGroup(CommandHandlerSetGroup, mConfig.GroupIndex, 1, TextResources.CMD_GROUP_CHANNEL);

            // The three update-bit commands write "0", "1" or "*" into UpdateBit of each selected
            // or focused filter; GetSelectedActiveItems leaves out filters without a database
            // connection.
            mCommandSetUBit_0 = new CmdGeneralAction(TextResources.CMD_SET_PDU_UBIT_TO + " 0", param =>
            {
                List<IConfiguredPDUFilter> collection = GetSelectedActiveItems();
                foreach (IConfiguredPDUFilter filter in collection)
                {
                    filter.UpdateBit = "0";
                }
            });

            mCommandSetUBit_1 = new CmdGeneralAction(TextResources.CMD_SET_PDU_UBIT_TO + " 1", param =>
            {
                List<IConfiguredPDUFilter> collection = GetSelectedActiveItems();
                foreach (IConfiguredPDUFilter filter in collection)
                {
                    filter.UpdateBit = "1";
                }
            });

            mCommandSetUBit_Ignore = new CmdGeneralAction(TextResources.CMD_SET_PDU_UBIT_TO + " *", param =>
            {
                List<IConfiguredPDUFilter> collection = GetSelectedActiveItems();
                foreach (IConfiguredPDUFilter filter in collection)
                {
                    filter.UpdateBit = "*";
                }
            });


            // Enable and disable act on the selection (context menu) or on all filters (toolbar);
            // SetFilterEnabled leaves filters without a database connection unchanged.
            mCmdEnable = new CmdGeneralAction(TextResources.CMD_ACTIVATE, _ => SetFilterEnabled(true, GetSelectedItems()));
            mCmdDisable = new CmdGeneralAction(TextResources.CMD_DEACTIVATE, _ => SetFilterEnabled(false, GetSelectedItems()));
            mCmdEnableAll = new CmdGeneralAction(TextResources.CMD_ACTIVATE_ALL, _ => SetFilterEnabled(true, GetItems()));
            mCmdDisableAll = new CmdGeneralAction(TextResources.CMD_DEACTIVATE_ALL, _ => SetFilterEnabled(false, GetItems()));
            // Copy replaces the buffer with the current selection list; paste hands the same
            // buffer to the model, so repeated pastes create further clones of the same filters.
            mCmdCopy = new CmdGeneralAction(TextResources.CMD_COPY, _ => mFilter2Copy = GetSelectedItems());
            mCmdPaste = new CmdGeneralAction(TextResources.CMD_PASTE, _ => mComponent.Model.CreateClonedFilters(mFilter2Copy));
            mCmdSelectAll = new CmdGeneralAction(TextResources.CMD_SELECT_ALL, _ => mGridViewPDUs.SelectAll());

            // Bound to the filter grid and colEnabled; it is fed by the grid's MouseDown, MouseUp
            // and CellValueChanged handlers below.
            mMultiSelectEditService = new XtraGridMultiSelectEditService(mGridViewPDUs, colEnabled);
        }

        private void mComponent_OnDatabaseChanged(object sender, EventArgs e)
        {
            // Closes any open cell editor so no pending edit stays open across the database
            // change.
            mGridViewPDUs.CloseEditor();
            // Drops copied filters that lost their database connection, so a later paste clones
            // only connected ones; the cast holds because the buffer is filled only from this
            // grid's rows.
            mFilter2Copy.RemoveAll(filter => !((IConfiguredPDUFilter)filter).HasDBConnection);
        }

        private void mToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Builds a tip only when no other info was supplied and the mouse is over the filter
            // grid.
            if (e.Info == null && e.SelectedControl == mGridControlPDUs)
            {
                DevExpress.XtraGrid.Views.Grid.GridView grdView = mGridControlPDUs.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView;
                // Hit-tests the mouse position to find the row cell under the pointer.
                GridHitInfo hitInfo = grdView.CalcHitInfo(e.ControlMousePosition);
                if (hitInfo.InRowCell)
                {
                    IConfiguredPDUFilter filter = GetPDUByRowHandle(hitInfo.RowHandle);
                    if (filter != null)
                    {
                        // The title joins the row handle and the column's string form; the body
                        // shows the filter name, or the lost-connection text when the filter has
                        // no database connection.
                        string tipTitle = hitInfo.RowHandle.ToString() + " - " + hitInfo.Column;

                        string tipContent;
                        if (!filter.HasDBConnection)
                        {
                            tipContent = TextResources.STR_OBJECT_LOSTDBCONNECTION;
                            e.Info = new ToolTipControlInfo(tipTitle, tipContent);
                        }
                        else
                        {
                            tipContent = filter.Name;
                            e.Info = new ToolTipControlInfo(tipTitle, tipContent);
                        }
                    }
                }
            }
        }

        #region XtraGrid - Event handling

        void PDUFilters_OnFilterRemoved(object sender, IConfiguredPDUFilter data)
        {
            // Removes the filter from the copy buffer so it can no longer be pasted, then clears
            // the selection, re-reads the list and resets the property view.
            mFilter2Copy.Remove(data);
            mGridViewPDUs.ClearSelection();
            mGridControlPDUs.RefreshDataSource();
            UpdatePropertiesViewSelectedItem();
        }

        void PDUFilters_OnFilterAdded(object sender, IConfiguredPDUFilter data)
        {
            // Re-reads the list first so the new filter has a row handle.
            mGridControlPDUs.RefreshDataSource();

            // Converts the list index to a row handle, scrolls it into view and makes it the only
            // selected and focused row, so the property grid then shows the new filter.
            int newFilterIndex = mComponent.Model.PDUFilters.IndexOf(data);
            mGridViewPDUs.MakeRowVisible(mGridViewPDUs.GetRowHandle(newFilterIndex), false);
            mGridViewPDUs.ClearSelection();
            mGridViewPDUs.SelectRow(mGridViewPDUs.GetRowHandle(newFilterIndex));
            mGridViewPDUs.FocusedRowHandle = mGridViewPDUs.GetRowHandle(newFilterIndex);

            UpdatePropertiesViewSelectedItem();
        }

        void PDUFilters_OnFilterPropertyChanged(object sender, IConfiguredPDUFilter data, string property)
        {
            // A filter not in the list gives -1 and is ignored; otherwise only its row repaints
            // and the property view reloads to show the new value.
            int filterIndex = mComponent.Model.PDUFilters.IndexOf(data);
            if (filterIndex != -1)
            {
                mGridViewPDUs.RefreshRow(mGridViewPDUs.GetRowHandle(filterIndex));
                UpdatePropertiesViewSelectedItem();
            }
        }

        private void mContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Delegates to the shared helper with this control, the menu and the cancel arguments.
            Helper.InitializeContextMenuEdit(this, this.mContextMenuStrip, e);
        }

        private void mInPlaceEditUpdateBit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Posts the chosen combo value to the row as soon as it changes instead of when the
            // editor closes.
            mGridViewPDUs.PostEditor();
        }

        private void mInPlaceEditEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Posts the check state at once, so the Enabled value reaches the filter without
            // leaving the cell.
            mGridViewPDUs.PostEditor();
        }

        #endregion

        #region Helper methods

        private void SetFilterEnabled(bool enabled, List<IConfiguredFilter> filterList)
        {

            // OfType skips entries that are not PDU filters, and filters without a database
            // connection keep their current state.
            var pduFilterList = filterList.OfType<IConfiguredPDUFilter>();
            foreach (IConfiguredPDUFilter filter in pduFilterList)
            {
                if (filter.HasDBConnection)
                {
                    filter.Enabled = enabled;
                }
            }
        }

        private bool IsAnySelectedItemActive()
        {
            // True only when some selected or focused filter has a database connection; returns
            // false early when no filter is connected or nothing is selected.
            List<IConfiguredPDUFilter> activeItems = GetActiveItems();
            if (!activeItems.Any())
            {
                return false;
            }

            List<IConfiguredFilter> selectedItems = GetSelectedItems();
            if (!selectedItems.Any())
            {
                return false;
            }

            return selectedItems.Exists(filter => activeItems.Contains(filter));
        }

        private bool IsAnyItemActive()
        {
            // Tells whether any filter in the model has a database connection; it drives the
            // enable-all and disable-all toolbar commands.
            List<IConfiguredFilter> items = GetItems();
            List<IConfiguredPDUFilter> activeItems = GetActiveItems();
            if (!items.Any() || !items.Any())
            {
                return false;
            }

            return items.Exists(filter => activeItems.Contains(filter));
        }

        private void CommandHandlerSetGroup(object param)
        {
            // param is the boxed value given to CmdSetViewGroup, 0 or 1; the grid is regrouped
            // only when it differs from the stored index.
            int groupIndex = (int)param;
            if (groupIndex != mConfig.GroupIndex)
            {
                SetGroupIndex(groupIndex);
            }

            // Both commands are told the current index even when nothing changed, so their state
            // follows the configuration.
            mCommandGroupNone.CurrentGroupIndex = mConfig.GroupIndex;
            mCommandGroupChannel.CurrentGroupIndex = mConfig.GroupIndex;
        }

        private void InitInPlaceEditors()
        {
            // Called once from InitializeView; each call would append the FilterFlag values to the
            // combo items again.
            mInPlaceEditUpdateBit.Items.AddRange(FilterFlag.GetValues());
        }

        #endregion 

        #region FilterList actions

        IConfiguredPDUFilter GetSelectedItem()
        {
            // Returns the focused row's filter, or null when the focused handle has no row or the
            // row is not a PDU filter.
            return mGridViewPDUs.GetRow(mGridViewPDUs.FocusedRowHandle) as IConfiguredPDUFilter;
        }


        List<IConfiguredPDUFilter> GetSelectedPDUs()
        {
            // Same list as GetSelectedItems, typed as PDU filters; an entry of any other type
            // becomes null in the result.
            List<IConfiguredPDUFilter> result = new List<IConfiguredPDUFilter>();
            List<IConfiguredFilter> items = GetSelectedItems();

            foreach (IConfiguredFilter item in items)
            {
                result.Add(item as IConfiguredPDUFilter);
            }

            return result;
        }

        void CommandHandlerAddPDUFilter(object param)
        {
            // param must be the ActionParams built by CmdAddPDUFilter; the model creates the
            // filter from its PDU id, database and network names.
            CmdAddPDUFilter.ActionParams actionParams = (CmdAddPDUFilter.ActionParams)param;
            mComponent.Model.CreatePDUFilter(actionParams.pduId, actionParams.dbName, actionParams.nwName);
        }

        void DeleteSelectedFilters()
        {
            // Determine the shifted handle
            int targetHandle = Helper.GetTargetHandleAfterDeletion(mGridViewPDUs);

            // The target handle is computed above, before the delete, while the rows being removed
            // still exist.
            mComponent.Model.DeleteFilters(Helper.GetSelectedGridRowItems(mGridViewPDUs), true);

            // Select the calculated target handle
            if (targetHandle >= 0)
            {
                // Only a non-negative target handle is selected and focused; otherwise the grid is
                // left as the deletion left it.
                mGridViewPDUs.SelectRow(targetHandle);
                mGridViewPDUs.FocusedRowHandle = targetHandle;
            }
        }

        #endregion 

        #region Update PropertiesView

        /// <summary>
        /// Updates the PropertiesView, if only one selected item is selected.
        /// </summary>
        private void UpdatePropertiesViewSelectedItem()
        {
            // Determine selected rows count
            if (Helper.GetSelectedRowsCount(mGridViewPDUs) > 1)
            {
                // With several rows selected the property grid shows the default list and "-" as
                // the name.
                UpdatePropertiesView(null);
                return;
            }

            // With zero or one selected, the first selected or focused filter fills the view; an
            // empty selection falls back to the default.
            List<IConfiguredFilter> selection = GetSelectedItems();
            UpdatePropertiesView(selection.Count > 0 ? (IConfiguredPDUFilter)selection[0] : null);
        }

        /// <summary>
        /// Update PropertiesView
        /// </summary>
        /// <param name="item">if item is null, default DataSource will applied</param>
        private void UpdatePropertiesView(IConfiguredPDUFilter item)
        {
            // Remembers the scroll position and the selected or focused row so the user's place
            // survives the data-source swap.
            int topRowIndex = mGridViewPDUProperties.TopRowIndex;
            int[] selectedRows = mGridViewPDUProperties.GetSelectedRows();
            if (selectedRows.Length == 0)
            {
                // With nothing selected the focused row stands in, so selectedRows[0] below always
                // exists.
                selectedRows = new int[] { mGridViewPDUProperties.FocusedRowHandle };
            }

            if(item != null)
            {
                // Shows the filter's own property list and its name in the header control.
                mGridControlPDUProperties.DataSource = item.GetProperties();
                mSelectedFilterName.DisplayText = item.Name;
            }
            else
            {
                // reset DataSource when multiple filters are selected
                mGridControlPDUProperties.DataSource = mPropertyDescriptor.Properties;
                mSelectedFilterName.DisplayText = "-";
            }

            // The refresh rebuilds the grouping, and groups are expanded because the view is
            // grouped by colGroup.
            mGridViewPDUProperties.RefreshData();

            mGridViewPDUProperties.ExpandAllGroups();
            mGridViewPDUProperties.Invalidate();

            // Reselect the rows
            mGridViewPDUProperties.FocusedRowHandle = selectedRows[0];
            // A negative top index is not written back.
            if (topRowIndex >= 0) 
            {
                // Reset the top visible row
                mGridViewPDUProperties.TopRowIndex = topRowIndex;
            }
        }

        IFilterProperty GetPropertyByRowHandle(int rowHandle)
        {
            // Negative handles, such as group rows, yield null.
            if (rowHandle < 0)
            {
                return null;
            }

            // Maps the handle to the list index; a negative index also yields null.
            int rowIndex = mGridViewPDUProperties.GetDataSourceRowIndex(rowHandle);
            if (rowIndex >= 0)
            {
                List<IFilterProperty> dataSource = mGridViewPDUProperties.DataSource as List<IFilterProperty>;
                return dataSource[mGridViewPDUProperties.GetDataSourceRowIndex(mGridViewPDUProperties.FocusedRowHandle)];
            }

            return null;
        }

        IConfiguredPDUFilter GetPDUByRowHandle(int rowHandle)
        {
            // Negative handles, such as group rows when grouped by channel, yield null.
            if (rowHandle < 0)
            {
                return null;
            }

            // The visual handle is mapped to the list index, which differs from the handle when
            // rows are grouped or sorted.
            int rowIndex = mGridViewPDUs.GetDataSourceRowIndex(rowHandle);
            if ((mComponent.Model.PDUFilters.Count > 0) && (rowIndex >= 0))
            {
                return mComponent.Model.PDUFilters[rowIndex];
            }

            return null;
        }

        #endregion 

        #region IFilterControlView methods

        /// <summary>
        /// Posts and closes the active editors of both views.
        /// </summary>
        public void PostEditors()
        {
            // Each view posts its pending edit before its editor closes, so the value reaches the
            // data source instead of being dropped.
            mGridViewPDUs.PostEditor();
            mGridViewPDUs.CloseEditor();
            mGridViewPDUProperties.PostEditor();
            mGridViewPDUProperties.CloseEditor();
        }

        /// <summary>
        /// Identifies this view as the PDU control, the same type InitializeView uses to fetch its
        /// configuration.
        /// </summary>
        public ControlType Type
        {
            get
            {
                return ControlType.PDUControl;
            }
        }

        /// <summary>
        /// Tab text for this view, taken from the text resources.
        /// </summary>
        public string DisplayText
        {
            get 
            {
                return TextResources.TEXT_PDU_FILTER;
            }
        }

        public int ImageIndex 
        {
            get
            {
                // Fixed image index 1.
                return 1;
            }
        }

        /// <summary>
        /// The tab page stored by InitializeView; null before that call.
        /// </summary>
        public Control ParentControl
        {
            get
            {
                return mParentControl;
            }
        }

        /// <summary>
        /// Append commands to command list.
        /// </summary>
        /// <param name="commands"></param>
        public bool GetCommands(List<IMenuCommand> commands, CommandMenuType menuType, MenuGroup menuGroup)
        {
            // Computed once per call and reused for several commands below.
            bool hasItems       = GetItems().Any();
            bool hasActiveItems = IsAnyItemActive();

            // Edit group order: add command, separator, the enable/disable pair chosen by menu
            // type, select all, copy, paste, delete and the three update-bit commands, with
            // separators between.
            if (menuGroup == MenuGroup.Edit)
            {
                // There are at least one selected item activated.
                bool hasSelectedItemsActivated = this.IsAnySelectedItemActive();

                commands.Add(mCommandAddFromDatabase);
                commands.Add(MenuCommands.Separator);

                switch (menuType)
                {
                    // The context menu acts on the selection and the toolbar on all filters; any
                    // other menu type returns false after the add command and a separator were
                    // already appended.
                    case CommandMenuType.ContextMenu:
                        mCmdEnable.Enabled = hasSelectedItemsActivated;
                        commands.Add(mCmdEnable);
                        mCmdDisable.Enabled = hasSelectedItemsActivated;
                        commands.Add(mCmdDisable);
                        break;
                    case CommandMenuType.ToolBarMenu:
                        mCmdEnableAll.Enabled = hasActiveItems;
                        commands.Add(mCmdEnableAll);
                        mCmdDisableAll.Enabled = hasActiveItems;
                        commands.Add(mCmdDisableAll);
                        break;
                    default:
                        return false;
                }

                // Select all needs at least one filter, connected or not.
                mCmdSelectAll.Enabled = hasItems;
                commands.Add(mCmdSelectAll);
                commands.Add(MenuCommands.Separator);

                // Copy needs a connected filter in the selection, as the Ctrl+C handler checks;
                // paste needs a non-empty buffer.
                mCmdCopy.Enabled = hasSelectedItemsActivated;
                commands.Add(mCmdCopy);
                mCmdPaste.Enabled = mFilter2Copy.Any();
                commands.Add(mCmdPaste);

                // Delete needs only a selection, connected or not.
                mDeleteSelectedFilters.Enabled = GetSelectedItems().Any();
                commands.Add(mDeleteSelectedFilters);

                commands.Add(MenuCommands.Separator);
                mCommandSetUBit_1.Enabled = hasSelectedItemsActivated;
                commands.Add(mCommandSetUBit_1);
                mCommandSetUBit_0.Enabled = hasSelectedItemsActivated;
                commands.Add(mCommandSetUBit_0);
                mCommandSetUBit_Ignore.Enabled = hasSelectedItemsActivated;
                commands.Add(mCommandSetUBit_Ignore);

                return true;
            }
            else
                if (menuGroup == MenuGroup.View)
                {
                    // The view group offers only the two grouping commands, after a separator.
                    commands.Add(MenuCommands.Separator);
                    commands.Add(mCommandGroupNone);
                    commands.Add(mCommandGroupChannel);
                    return true;
                }

            // Any other menu group appends nothing.
            return false;
        }

        public List<IConfiguredFilter> GetItems()
        {
            // Copies the model list into a new list, so callers can change it without touching the
            // model.
            List<IConfiguredFilter> items = new List<IConfiguredFilter>();

            foreach (IConfiguredPDUFilter filter in mComponent.Model.PDUFilters)
            {
                items.Add(filter);
            }

            return items;
        }

        public List<IConfiguredPDUFilter> GetActiveItems()
        {
            // Only filters with a database connection can be activated, so they are the only ones
            // collected.
            List<IConfiguredPDUFilter> collection = new List<IConfiguredPDUFilter>();
            foreach (IConfiguredPDUFilter filter in mComponent.Model.PDUFilters)
            {
                // Only filters with a database connection are activatable
                if (filter.HasDBConnection)
                {
                    collection.Add(filter);
                }
            }

            return collection;
        }

        public List<IConfiguredPDUFilter> GetSelectedActiveItems()
        {
            List<IConfiguredPDUFilter> collection = new List<IConfiguredPDUFilter>();
            // Collects the selected and focused rows, then keeps only filters with a database
            // connection; the update-bit commands use this list.
            List<IConfiguredFilter> items = Helper.GetSelectedAndFocusedGridRowItems(this.mGridViewPDUs);

            IConfiguredPDUFilter pduFilter;
            foreach (IConfiguredFilter item in items)
            {
                pduFilter = item as IConfiguredPDUFilter;
                if (pduFilter.HasDBConnection)
                {
                    collection.Add(pduFilter);
                }
            }
            return collection;
        }

        public List<IConfiguredFilter> GetSelectedItems()
        {
            // Delegates to the shared grid helper; copy, delete, enable and the drag all work on
            // this list.
            return Helper.GetSelectedAndFocusedGridRowItems(mGridViewPDUs);
        }

        public void SetGroupIndex(int index)
        {
            // Index 1 groups rows by channel; any other value removes all grouping. Clearing every
            // column first ensures colChannel is the only grouped column.
            if (index == 1)
            {
                foreach (GridColumn column in mGridViewPDUs.Columns)
                {
                    column.GroupIndex = -1;
                }

                colChannel.GroupIndex = 0;
                }
                else
                {
                    foreach (GridColumn column in mGridViewPDUs.Columns)
                {
                        column.GroupIndex = -1;
                    }
                }

            // The index is saved to the configuration even when unchanged, and groups are expanded
            // so no rows stay collapsed.
            mConfig.GroupIndex = index;
            mGridViewPDUs.ExpandAllGroups();
        }

        public int GetGroupIndex()
        {
            return mConfig.GroupIndex;
        }

        public string GetOverviewText()
        {
            // Joins the names of filters that are enabled and connected, e.g. "A, B".
            StringBuilder tmpStr = new StringBuilder();

            foreach (IConfiguredPDUFilter filter in mComponent.Model.PDUFilters)
            {
                if (filter.Enabled && filter.HasDBConnection)
                {
                    tmpStr.Append(filter.Name);
                    tmpStr.Append(", ");
                }
            }

            if (tmpStr.Length > 0)
            {
                // Cuts the trailing ", " by shortening the length by 2; with no matching filter
                // the result is an empty string.
                tmpStr.Length -= 2;
            }

            return tmpStr.ToString();
        }

        #endregion 

        #region Drag and Drop handling

        public bool IsValidDropData(IDataObject data)
        {
            // Accepts transfer formats 0, 10 and TransferFormat.LIST; any other format is refused
            // before parsing.
            int transferFormat = DragAndDrop.ExtractTransferFormat(data);
            switch (transferFormat)
            {
                case 0:
                case 10:
                    break;
                default:
                    if (transferFormat != TransferFormat.LIST)
                    {
                        return false;
                    }
                    break;
            }

            // Parsing fills mDataExchangeClient.DropedSymbols, which DropData reads later, so
            // validation also prepares the drop.
            DragAndDrop.Drop(data, mDataExchangeClient);

            // Data that yields no PDU entry makes the drop invalid.
            if (mDataExchangeClient.DropedSymbols.Count == 0)
            {
                return false;
            }

            return true;
        }

        public void DropData()
        {

            // Relies on IsValidDropData having parsed the data first; creates one filter per
            // collected entry from its id, database and network names.
            foreach (PDUDataExchangeInfo info in mDataExchangeClient.DropedSymbols)
            {
                mComponent.Model.CreatePDUFilter(info.ID, info.DatabaseName, info.NetworkName);
            }
        }

        #endregion 

        #region EventHandling

        private void mGridViewPDUs_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Looks up the filter by list index for the drawn row; the enabled cell is drawn from
            // the connection state alone, other cells from the whole filter.
            IConfiguredPDUFilter filter = mComponent.Model.PDUFilters[mGridViewPDUs.GetDataSourceRowIndex(e.RowHandle)];
            if (e.Column == colEnabled)
            {
                Drawing.DrawPDUFilterEnabledCell(filter.HasDBConnection, e);
            }
            else
            {
                Drawing.DrawPDUFilterCell(filter, e);
            }
        }

        private void mGridViewPDUs_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Blocks editing any cell of a filter that has no database connection.
            IConfiguredPDUFilter filter = mComponent.Model.PDUFilters[mGridViewPDUs.GetDataSourceRowIndex(mGridViewPDUs.FocusedRowHandle)];
            if (!filter.HasDBConnection)
            {
                e.Cancel = true;
            }
        }

        private void mGridViewPDUs_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Filters without a connection cannot focus the Enabled column, so keyboard navigation
            // skips it for them.
            IConfiguredPDUFilter filter = GetPDUByRowHandle(mGridViewPDUs.FocusedRowHandle);
            if (filter != null)
            {
                colEnabled.OptionsColumn.AllowFocus = filter.HasDBConnection;
            }
        }

        private void mGridViewPDUs_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            // A null column means no column is focused, so the editor mode is left as it is.
            if (e.FocusedColumn == null)
            {
                return;
            }

            // Check boxes open on mouse down so one click toggles them; other editors keep opening
            // on mouse up as set in the designer.
            if (e.FocusedColumn.ColumnEdit is RepositoryItemCheckEdit)
            {
                mGridViewPDUs.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
            }
            else
            {
                mGridViewPDUs.OptionsBehavior.EditorShowMode = EditorShowMode.MouseUp;
            }
        }

        private void mGridViewPDUs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Every selection change reloads the property grid.
            UpdatePropertiesViewSelectedItem();
        }

        private void mGridViewPDUs_MouseDown(object sender, MouseEventArgs e)
        {
            // The mouse and cell-value events are forwarded to the multi-select service set up in
            // InitializeView.
            mMultiSelectEditService.MouseDown(e);
        }

        private void mGridViewPDUs_MouseUp(object sender, MouseEventArgs e)
        {
            mMultiSelectEditService.MouseUp(e);
        }

        private void mGridViewPDUs_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            mMultiSelectEditService.CellValueChanged(e);
        }

        private void mGridViewPDUs_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key asks for confirmation just like the delete command.
            if (e.KeyCode == Keys.Delete)
            {
                if (!Helper.GetUserConfimationForDeletion(this))
                {
                    return;
                }

                DeleteSelectedFilters();
            }
            else
                if (e.Control)
                {
                    if (e.KeyCode == Keys.C)
                    {
                        // Ctrl+C copies only when a connected filter is selected, matching the
                        // Copy command's enabled state; otherwise the old buffer is kept.
                        if (IsAnySelectedItemActive())
                        {
                            mFilter2Copy = GetSelectedItems();
                        }
                        e.SuppressKeyPress = true; // Suppress the default .Net behavior
                    }
                    else
                        if (e.KeyCode == Keys.V)
                        {
                            // Ctrl+V hands the buffer to the model as it is, also when it is
                            // empty.
                            mComponent.Model.CreateClonedFilters(mFilter2Copy);
                            e.SuppressKeyPress = true; // Suppress the default .Net behavior
                        }
                }
        }

        private void mGridControlPDUs_DragOver(object sender, DragEventArgs e)
        {
            // Later DragOver events in the same entry skip parsing and keep the effect already
            // set.
            if (mIsDragOver)
            {
                return;
            }

            mIsDragOver = true;

            IDataObject data = (DataObject)e.Data;
            // Copy effect only when the data parses to at least one PDU entry.
            e.Effect = IsValidDropData(data) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void mGridControlPDUs_DragLeave(object sender, EventArgs e)
        {
            mIsDragOver = false;
        }

        private void mGridControlPDUs_DragDrop(object sender, DragEventArgs e)
        {
            mIsDragOver = false;
            DropData();
        }

        private void mGridControlPDUs_MouseMove(object sender, MouseEventArgs e)
        {
            // Needs a recorded mouse-down hit and the left button held.
            if (mDragHitInfo == null || e.Button != MouseButtons.Left) 
            {
                return;
            }

            var hitPoint = mDragHitInfo.HitPoint;
            // A rectangle of the system drag size centred on the press point; e.g. with a 4x4 drag
            // size and a press at (100, 50) it spans 98 to 102 across and 48 to 52 down, so moving
            // further than that starts the drag.
            Rectangle dragRect = new Rectangle(new Point(hitPoint.X - SystemInformation.DragSize.Width / 2, mDragHitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);
                        // Begin the drag if the cursor is out of the hitpoint drag-rectangle.
            if (!dragRect.Contains(e.Location) && mDragHitInfo.InRowCell)
            {
                // Resets the flag so DragOver validates again when this drag passes over this
                // grid.
                mIsDragOver = false;

                List<IConfiguredFilter> selectedFilters = Helper.GetSelectedAndFocusedGridRowItems(mGridViewPDUs);
                // The data-exchange server starts the drag with the selected and focused filters.
                mComponent.DataExchangeServer.DragPDUData(selectedFilters, this.mComponent);
            }
        }

        private void mGridControlPDUs_MouseDown(object sender, MouseEventArgs e)
        {
            // Remembers where the button went down; MouseMove measures the drag distance from it.
            mDragHitInfo = mGridViewPDUs.CalcHitInfo(e.Location);
        }

        #endregion 

        #region PropertiesView eventhandling

        private void mGridViewPDUProperties_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            // Treats all group values as equal, so the ascending sort on colGroup set in the
            // designer does not reorder the groups by value.
            if (e.Column.FieldName == "Group")
            {
                e.Result = 0;
                e.Handled = true;
            }
        }

        // Cancel event, if editor is not editable
        private void mGridViewPDUProperties_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Prohibit editors for read-only properties
            if (mGridViewPDUProperties.FocusedColumn.Name == "colValue")
            {
                // Looks up the focused property by its list index and cancels the editor when it
                // is read-only.
                List<IFilterProperty> dataSource = mGridViewPDUProperties.DataSource as List<IFilterProperty>;
                int rowIndex = mGridViewPDUProperties.GetDataSourceRowIndex(mGridViewPDUProperties.FocusedRowHandle);

                IFilterProperty filterProperty = dataSource[rowIndex];

                if ((filterProperty != null) && (filterProperty.ReadOnly))
                {
                    e.Cancel = true;
                }
            }
        }

        // Associate editor for the UpdateBit cell
        private void mGridViewPDUProperties_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // Only the UpdateBit property gets the combo editor; other editable properties keep
            // the column's own editor.
            if (mGridViewPDUProperties.FocusedColumn.Name == "colValue")
            {
                List<IFilterProperty> dataSource = mGridViewPDUProperties.DataSource as List<IFilterProperty>;
                IFilterProperty filterProperty = dataSource[mGridViewPDUProperties.GetDataSourceRowIndex(mGridViewPDUProperties.FocusedRowHandle)];

                if ((filterProperty != null) && !filterProperty.ReadOnly)
                {
                    switch (filterProperty.Name)
                    {
                        case "UpdateBit":
                            e.RepositoryItem = mInPlaceEditUpdateBit;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Focused Property changed
        /// </summary>
        private void mGridViewPDUProperties_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Read-only properties cannot focus the value column, matching the ShowingEditor
            // check.
            IFilterProperty property = GetPropertyByRowHandle(mGridViewPDUProperties.FocusedRowHandle);

            if (property != null)
            {
                colValue.OptionsColumn.AllowFocus = !property.ReadOnly;
            }
        }

        private void mGridViewPDUProperties_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Reads the grid's current source, which UpdatePropertiesView swaps between the
            // default list and the filter's own list.
            List<IFilterProperty> dataSource = mGridControlPDUProperties.DataSource as List<IFilterProperty>;

            int rowIndex = mGridViewPDUProperties.GetDataSourceRowIndex(e.RowHandle);

            IFilterProperty property = dataSource[rowIndex];

            Drawing.DrawFilterPropertyCell(property, e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Removes the handler before disposing so the controller keeps no reference to this
            // control.
            if (disposing && mToolTipController != null)
            {
                mToolTipController.GetActiveObjectInfo -= new ToolTipControllerGetActiveObjectInfoEventHandler(mToolTipController_GetActiveObjectInfo);
                mToolTipController.Dispose();
            }

            // components holds the context menu and binding source created by the designer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
