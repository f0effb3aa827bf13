/*
 * Shows the ECU filters of the component model in an editable grid, next to a grouped property
 * grid for the one selected filter. InitializeView must run before anything else: it stores the
 * component and the ECU control configuration, subscribes to model and component events, and
 * builds the command objects that GetCommands later hands to menus and toolbars. In-place editors
 * post values straight into the model, and the model's events then redraw rows and reload the
 * property grid. Copy keeps a list of filters that paste clones. Drag and drop goes through a data
 * exchange client that collects the dropped ECU symbols.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using JaldaNex.DataExchange;
using JaldaNex.FlexRay.FilterBlock.Controls;
using Vector.Common.DevExpress;
using JaldaNex.FlexRay.FilterBlock.Utils;
using System.Linq;
using JaldaNex.Serialization;

namespace JaldaNex.FlexRay.FilterBlock
{
    /// <summary>
    /// The ECU filter control implementation.
    /// </summary>
    internal class ECUFilterControl : UserControl, IFilterControlView
    {
        private FilterBlockComponent mComponent;                                // the DLL component
        private TabPage mParentControl;                                         // the parent TabPageControl

        /// <summary>
        /// Shared with the configuration object: SetGroupIndex writes GroupIndex back into it, and
        /// the grouping commands and GetGroupIndex read it from there.
        /// </summary>
        private ECUControlConfiguration mConfig;                                // the active control config

        private CmdGeneralAction mCmdActivate;                                  // signal activation command object
        private CmdGeneralAction mCmdDeactivate;                                // signal deactivation command object
        private CmdGeneralAction mCmdActivateAll;                               // signal activation command object for all signals (sporadic, event and periodic)
        private CmdGeneralAction mCmdDeactivateAll;                             // signal deactivation command object for all signals (sporadic, event and periodic)       
        private CmdGeneralAction mCmdCopy;                                      // copy command object       
        private CmdGeneralAction mCmdPaste;                                     // paste command object
        private CmdGeneralAction mCmdSelectAll;                                 // select all command object
        /// <summary>
        /// The copy command and Ctrl+C replace this with the list returned by GetSelectedItems, and
        /// paste passes it to CreateClonedFilters. Entries are pruned when a filter is removed from
        /// the model and whenever the database or configuration changes.
        /// </summary>
        private List<IConfiguredFilter> mFilter2Copy =                          // clipboard list         
            new List<IConfiguredFilter>();
        private CmdAddECUFilter mCommandAddFromDatabase;                        // Command Add Signal Aliases
        private CmdGeneralAction mDeleteSelectedFilters;                        // delete filter command object
        private CmdSetViewGroup mCommandGroupNone;                              // set no view group
        private CmdSetViewGroup mCommandGroupChannel;                           // set channel view group

        private ToolTipController mToolTipController;                           // the grid tooltip controller
        /// <summary>
        /// Set on every mouse down over the grid control and not cleared afterwards, so MouseMove
        /// relies on its left-button check and on InRowCell to decide whether a drag starts.
        /// </summary>
        private GridHitInfo mDragHitInfo = null;                                // drag state indicator
        /// <summary>
        /// Set on the first DragOver of a drag so the drop data is evaluated only once. DragLeave,
        /// DragDrop and the start of a drag from this grid reset it.
        /// </summary>
        private bool mIsDragOver = false;                                       // drop state indicator

        /// <summary>
        /// Receives the symbols that DragAndDrop.Drop unpacks. Its DropedSymbols list is read both
        /// by IsValidDropData and by DropData.
        /// </summary>
        private ECUDataExchangeClient mDataExchangeClient = null;               // dataeexchange client object to react on dragged event symbols
        /// <summary>
        /// Supplies the placeholder property list shown while no single filter is selected.
        /// </summary>
        private ECUPropertyDescriptorList mPropertyDescriptor;                  // the property descriptor
        /// <summary>
        /// Built at the end of InitializeView over the Enabled, Channel and Direction columns. The
        /// ECU grid's mouse-down, mouse-up and cell-value events are forwarded to it.
        /// </summary>
        private XtraGridMultiSelectEditService mMultiSelectEditService = null; // Interface for making Multiselect editing in one of the columns possible

        /// <summary>
        /// Binds the placeholder property list at once, so the property grid has a data source
        /// before InitializeView binds the model.
        /// </summary>
        public ECUFilterControl()
        {
            InitializeComponent();

            mPropertyDescriptor = new ECUPropertyDescriptorList();
            this.mGridControlECUProperties.DataSource = mPropertyDescriptor.Properties;
        }

        #region - IFilterControlView -
        /// <summary>
        /// Must be called once before the control is used, because every handler and command below
        /// dereferences mComponent and mConfig. The order matters: the configuration is read before
        /// SetGroupIndex and the grouping commands use its GroupIndex, and the editor items are
        /// filled before the grid is bound to the model.
        /// </summary>
        public void InitializeView(FilterBlockComponent component, TabPage parentControl)
        {
            mComponent = component;
            mParentControl = parentControl;
                       
            // The 'as' cast yields null if the stored configuration has another type, and
            // SetGroupIndex would then fail on mConfig.
            mConfig = mComponent.ApplicationInterface.Configuration.GetControlConfiguration(ControlType.ECUControl) as ECUControlConfiguration;

            mComponent.OnConfigurationChanged += mComponent_OnConfigurationChanged;

            InitInPlaceEditors();
            // Applies the stored grouping to the grid columns and writes the same value back into
            // the configuration.
            SetGroupIndex(mConfig.GroupIndex);

            mDataExchangeClient = new ECUDataExchangeClient(mComponent);

            // Replaces the designer's binding source with the model's ECU filter collection. The
            // handlers below treat the grid's data source row indices as indices into this
            // collection.
            mGridControlECUs.DataSource = mComponent.Model.ECUFilters;

            // init tooltip controller
            mToolTipController = new XtraToolTipController();
            this.mGridControlECUs.ToolTipController = mToolTipController;
            // Tooltip text is built on demand for whichever cell the mouse is over.
            mToolTipController.GetActiveObjectInfo += mToolTipController_GetActiveObjectInfo;

            // remove selection from grid and select first row
            this.mGridViewECUs.ClearSelection();
            // Makes the focused row the only selected row, so selection and focus agree from the
            // start.
            this.mGridViewECUs.SelectRow(this.mGridViewECUs.FocusedRowHandle);

            // expand properties view
            this.mGridViewECUProperties.ExpandAllGroups();

            // From here on, model changes drive the grid: each handler looks up the filter's index
            // in ECUFilters and turns it into a row handle.
            mComponent.Model.ECUFilters.OnFilterPropertyChanged += ECUFilters_OnFilterPropertyChanged;
            mComponent.Model.ECUFilters.OnFilterAdded += ECUFilters_OnFilterAdded;
            mComponent.Model.ECUFilters.OnFilterRemoved += ECUFilters_OnFilterRemoved;

            // register database changed event
            mComponent.OnDatabaseChanged += mComponent_OnDatabaseChanged;
            #region - context menu commands -
            // Adding from the database goes through the model. The new filter then comes back
            // through OnFilterAdded, which scrolls to it, selects it and focuses it.
            mCommandAddFromDatabase = new CmdAddECUFilter(
                delegate(object param)
                {
                    CmdAddECUFilter.ActionParams parameter = (CmdAddECUFilter.ActionParams)param;

                    mComponent.Model.CreateECUFilter(parameter.ecuName, parameter.dbName, parameter.nwName);
                }, mComponent);

            // Deletion asks the user first and removes nothing if the confirmation returns false.
            this.mDeleteSelectedFilters = new CmdGeneralAction(
              TextResources.CMD_DELETE,
              delegate(object param)
              {                  
                  if (Helper.GetUserConfimationForDeletion(this))
                  {
                      this.DeleteSelectedFilters();
                  }
              });
            #region - command for grouping -
            // Both grouping commands start from the stored group index and carry their own value,
            // 0 or 1. CommandHandlerSetGroup casts its parameter to int, and SetGroupIndex treats
            // 1 as channel grouping and every other value as no grouping.
            mCommandGroupNone = new CmdSetViewGroup(CommandHandlerSetGroup, mConfig.GroupIndex, 0, TextResources.CMD_GROUP_NONE);
            mCommandGroupChannel = new CmdSetViewGroup(CommandHandlerSetGroup, mConfig.GroupIndex, 1, TextResources.CMD_GROUP_CHANNEL);
            #endregion

            #region - command for signal activation/deactivation -
            // The single commands act on the selection, and the All variants on every filter that
            // has a database connection. In both cases SetFilterEnabled leaves disconnected
            // filters unchanged.
            mCmdActivate = new CmdGeneralAction(
                    TextResources.CMD_ACTIVATE,
                    delegate(object _)
                    {
                        SetFilterEnabled(true, GetSelectedItems());
                    });
            mCmdDeactivate = new CmdGeneralAction(
                    TextResources.CMD_DEACTIVATE,
                    delegate(object _)
                    {
                        SetFilterEnabled(false, GetSelectedItems());
                    });
            mCmdActivateAll = new CmdGeneralAction(
                    TextResources.CMD_ACTIVATE_ALL,
                    delegate(object _)
                    {
                        SetFilterEnabled(true, GetActiveItems());
                    });
            mCmdDeactivateAll = new CmdGeneralAction(
                    TextResources.CMD_DEACTIVATE_ALL,
                    delegate(object _)
                    {
                        SetFilterEnabled(false, GetActiveItems());
                    });
            #endregion

            #region - copy/paste/select all commands -
            mCmdCopy = new CmdGeneralAction(
                    TextResources.CMD_COPY,
                    delegate(object _)
                    {
                        // Copy replaces the list rather than adding to it. The connected-selection
                        // check that Ctrl+C makes in KeyDown is applied here only through
                        // GetCommands, which disables this command.
                        mFilter2Copy = GetSelectedItems();
                    });
            mCmdPaste = new CmdGeneralAction(
                    TextResources.CMD_PASTE,
                    delegate(object _)
                    {
                        // The same list can be pasted again and again, cloning the same filters
                        // each time.
                        mComponent.Model.CreateClonedFilters(mFilter2Copy);
                    });
            mCmdSelectAll = new CmdGeneralAction(
                    TextResources.CMD_SELECT_ALL,
                    delegate(object _)
                    {
                        this.mGridViewECUs.SelectAll();
                    });
            #endregion

            #endregion
            // Only these three columns take part in multi-select editing.
            this.mMultiSelectEditService = new XtraGridMultiSelectEditService(this.mGridViewECUs, 
                                                                              new GridColumn[] { this.colEnabled, this.colChannel, this.colDirection });
        }
        #endregion

        /// <summary>
        /// A database change can cut filters off from their database, so the copy list is pruned
        /// and any open editor in either grid is closed.
        /// </summary>
        private void mComponent_OnDatabaseChanged(object sender, EventArgs e)
        {
            ValidateCopiedFiltersList();

            this.mGridViewECUs.CloseEditor();
            this.mGridViewECUProperties.CloseEditor();
        }
        /// <summary>
        /// The channel editor is rebuilt from the configured channel count as the strings "1" up to
        /// that count. For example, 2 channels give the items "1" and "2", and a count of 0 leaves
        /// the list empty.
        /// </summary>
        private void mComponent_OnConfigurationChanged(object sender, EventArgs e)
        {
            ValidateCopiedFiltersList();
            this.mInPlaceEditChannel.Items.Clear();
            for (var i = 1; i <= mComponent.ApplicationInterface.GetConfiguredChannels(); i++)
            {
                this.mInPlaceEditChannel.Items.Add(i.ToString());
            }
        }

        /// <summary>
        /// Removes the copied filters which have lost their database connection.
        /// </summary>
        private void ValidateCopiedFiltersList()
        {
            // The cast assumes every copied entry is an ECU filter, which holds while the list
            // only comes from this grid's selection.
            mFilter2Copy.RemoveAll(delegate(IConfiguredFilter filter)
            {
                return !((IConfiguredECUFilter)filter).HasDBConnection;
            });
        }
        /// <summary>
        /// Builds a tooltip only when no other handler has set one and the event comes from the ECU
        /// grid.
        /// </summary>
        private void mToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.Info == null && e.SelectedControl == this.mGridControlECUs)
            {
                // get the grid view
                GridView view = this.mGridControlECUs.FocusedView as GridView;

                // check if the mouse hover cell is inside
                GridHitInfo info = view.CalcHitInfo(e.ControlMousePosition);
                if (info.InRowCell)
                {
                    // check if ECU filter is available
                    IConfiguredECUFilter filter = this.GetECUByRowHandle(info.RowHandle);
                    if (filter != null)
                    {
                        // The tag joins row handle and column, for example "3 - Name", so each
                        // cell gets its own tooltip identity.
                        object tag = info.RowHandle.ToString() + " - " + info.Column.ToString();
                        // A filter without a database connection shows the lost-connection message
                        // instead of its name.
                        if (!filter.HasDBConnection)
                        {
                            string text = TextResources.STR_OBJECT_LOSTDBCONNECTION;
                            e.Info = new ToolTipControlInfo(tag, text);
                            return;
                        }
                        string toolTipText = filter.Name;
                        e.Info = new ToolTipControlInfo(tag, toolTipText);
                    }
                }
            }
        }

        #region - filter collection delegates -
        /// <summary>
        /// A removed filter also leaves the copy list, so paste cannot clone it. The selection is
        /// cleared and the grid reloaded, and the property grid is then recomputed from whatever is
        /// still selected or focused.
        /// </summary>
        void ECUFilters_OnFilterRemoved(object sender, IConfiguredECUFilter data)
        {
            mFilter2Copy.Remove(data);
            this.mGridViewECUs.ClearSelection();
            this.mGridControlECUs.RefreshDataSource();
            UpdatePropertiesViewSelectedItem();
        }
        /// <summary>
        /// Refreshes first so the new filter has a row, then scrolls to it, makes it the only
        /// selected row and focuses it. For example, a filter at collection index 5 goes through
        /// GetRowHandle(5), which need not return 5 when the grid is grouped by channel.
        /// </summary>
        void ECUFilters_OnFilterAdded(object sender, IConfiguredECUFilter data)
        {
            mGridControlECUs.RefreshDataSource();

            int rowIndex = this.mComponent.Model.ECUFilters.IndexOf(data);
            this.mGridViewECUs.MakeRowVisible(this.mGridViewECUs.GetRowHandle(rowIndex), false);
            this.mGridViewECUs.ClearSelection();
            this.mGridViewECUs.SelectRow(this.mGridViewECUs.GetRowHandle(rowIndex));
            this.mGridViewECUs.FocusedRowHandle = this.mGridViewECUs.GetRowHandle(rowIndex);

            UpdatePropertiesViewSelectedItem();
        }
        /// <summary>
        /// Changes to a filter that is not in the collection (index -1) are ignored. Otherwise only
        /// that row is redrawn and the property grid is reloaded, so an edit made in either grid
        /// shows in the other.
        /// </summary>
        void ECUFilters_OnFilterPropertyChanged(object sender, IConfiguredECUFilter data, string property)
        {
            int rowIndex = this.mComponent.Model.ECUFilters.IndexOf(data);
            if (rowIndex != -1)
            {
                this.mGridViewECUs.RefreshRow(this.mGridViewECUs.GetRowHandle(rowIndex));
                UpdatePropertiesViewSelectedItem();
            }
        }
        #endregion

        #region - gridview_editors -
        /// <summary>
        /// Processes the selectedindexchanged event of the Direction dropdown list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mInPlaceEditDirection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Posting on selection change writes the chosen value at once instead of when the
            // editor loses focus. Both views are posted because this editor serves the Direction
            // column and the Frames/PDUs property row.
            this.mGridViewECUs.PostEditor();
            this.mGridViewECUProperties.PostEditor();
        }

        /// <summary>
        /// Processes the selectedindexchanged event of the ChannelMask dropdown list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mInPlaceEditChannelMask_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Commits the chosen mask at once. This editor is assigned only to the ChannelMask
            // property row.
            this.mGridViewECUs.PostEditor();
            this.mGridViewECUProperties.PostEditor();
        }

        /// <summary>
        /// Processes the selectedindexchanged event of the ServiceType dropdown list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mInPlaceEditServiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Commits the chosen service type at once. This editor is assigned only to the
            // ServiceType property row.
            this.mGridViewECUs.PostEditor();
            this.mGridViewECUProperties.PostEditor();
        }

        /// <summary>
        /// Processes the checked event of the Enabled dropdown list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mInPlaceEditEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // The Enabled check box exists only in the ECU grid, so only that view is posted.
            this.mGridViewECUs.PostEditor();
        }

        /// <summary>
        /// Processes the ContextMenuStrip opening event. Wand to un-/disable individual ContextMenuStrip elements.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Enabling and disabling of the menu items is delegated to the shared helper, which
            // gets this view, the strip and the event arguments.
            Helper.InitializeContextMenuEdit(this, this.mContextMenuStrip, e);
        }
        /// <summary>
        /// Processes the selectedindexchanged event of the channel dropdown list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mInPlaceEditChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same editor serves the Channel column and the Channel property row, so both
            // views are posted.
            this.mGridViewECUs.PostEditor();
            this.mGridViewECUProperties.PostEditor();
        }

        #endregion

        #region - private methods  -
        /// <summary>
        /// This method sets the enable state of a given signallist. 
        /// </summary>
        /// <param name="enabled">true for enabling the filter false for disabling</param>
        /// <param name="filterList">the list of filters to set enabled or disabled</param>
        private void SetFilterEnabled(bool enabled, List<IConfiguredFilter> filterList)
        {
            // OfType skips entries that are not ECU filters, and filters without a database
            // connection keep their state. An empty list changes nothing.
            foreach (IConfiguredECUFilter filter in filterList.OfType<IConfiguredECUFilter>())
            {
                if (filter.HasDBConnection)
                {
                    filter.Enabled = enabled;
                }
            }
        }
        /// <summary>
        /// This method checks if at least one of the selected items is active.
        /// </summary>
        /// <returns>true if at least one item is active else false.</returns>
        private bool IsAnySelectedItemActive()
        {

            // get all active items
            List<IConfiguredFilter> activeItems = GetActiveItems();
            // no active items
            if (!activeItems.Any())
            {
                // Returns early so the selection is only queried when some filter is connected.
                return false;
            }

            // get selected items
            List<IConfiguredFilter> list = GetSelectedItems();
            // empty list -> return false
            if (!list.Any())
            {
                return false;
            }

            // True when at least one selected filter has a database connection. For example, two
            // selected filters of which only the second is connected give true.
            return list.Exists(delegate(IConfiguredFilter filter) { return activeItems.Contains(filter); });
        }

        /// <summary>
        /// Group command handler.
        /// </summary>
        /// <param name="param">the actual parameter</param>
        private void CommandHandlerSetGroup(object param)
        {
            // The parameter must be an int or the cast throws. Both commands are updated even when
            // the index is unchanged, so they always carry the stored value.
            int groupIndex = (int)param;
            if (groupIndex != mConfig.GroupIndex)
            {
                SetGroupIndex(groupIndex);
            }
            mCommandGroupNone.CurrentGroupIndex = mConfig.GroupIndex;
            mCommandGroupChannel.CurrentGroupIndex = mConfig.GroupIndex;
        }
        /// <summary>
        /// Initializes the in gridview placed in plush edit controls.
        /// </summary>
        private void InitInPlaceEditors()
        {
            // The three list editors get their fixed value sets. The channel list is built the
            // same way as in the configuration-changed handler, so the two loops must stay alike.
            this.mInPlaceEditChannelMask.Items.AddRange(ChannelMask.GetValues());
            this.mInPlaceEditDirection.Items.AddRange(Direction.GetValues());
            this.mInPlaceEditServiceType.Items.AddRange(ServiceType.GetValues());
            for (var i = 1; i <= mComponent.ApplicationInterface.GetConfiguredChannels(); i++)
            {
                this.mInPlaceEditChannel.Items.Add(i.ToString());
            }
        }                        
        /// <summary>
        /// This method gets the actual focused/selected filterblock object. 
        /// </summary>
        /// <returns>the selected filter block</returns>
        private IConfiguredECUFilter GetSelectedItem()
        {
            // Returns null when the focused row is no ECU filter, such as a group row or no row at
            // all.
            return this.mGridViewECUs.GetRow(this.mGridViewECUs.FocusedRowHandle) as IConfiguredECUFilter;
        }
        /// <summary>
        /// Delete all selected filters.
        /// </summary>
        private void DeleteSelectedFilters()
        {
            // the target handle after deletion
            int targetHandle = Helper.GetTargetHandleAfterDeletion(this.mGridViewECUs);
            
            // remove the selected filters
            mComponent.Model.DeleteFilters(Helper.GetSelectedGridRowItems(this.mGridViewECUs), true);
                      
            // The target handle is computed before deletion, while the selected rows still exist.
            // A negative value leaves selection and focus as the deletion left them.
            if (targetHandle >= 0)
            {
                this.mGridViewECUs.SelectRow(targetHandle);
                this.mGridViewECUs.FocusedRowHandle = targetHandle;
            }            
        }
        /// <summary>
        /// Writes any edit still open in either grid to the model, then closes the editors.
        /// </summary>
        public void PostEditors()
        {
            this.mGridViewECUs.PostEditor();
            this.mGridViewECUs.CloseEditor();

            this.mGridViewECUProperties.PostEditor();
            this.mGridViewECUProperties.CloseEditor();
        }

        /// <summary>
        /// Updates the property view based on the selection the ECU filter view.
        /// </summary>
        private void UpdatePropertiesViewSelectedItem()
        {
            //more filters selected. Nothing to showe in ECU properties view.
            if (Helper.GetSelectedRowsCount(this.mGridViewECUs) > 1)
            {
                // With several rows selected there is no single filter to show, so the placeholder
                // list is used.
                UpdatePropertiesView(null);
                return;
            }

            List<IConfiguredFilter> list = this.GetSelectedItems();
            // An empty selection also shows the placeholder. Only the first entry is used, and an
            // entry that is not an ECU filter maps to null.
            UpdatePropertiesView(list.Count > 0 ? list[0] as IConfiguredECUFilter : null);
        }
        /// <summary>
        /// Updates the property view.
        /// </summary>
        /// <param name="item">the item to show</param>
        private void UpdatePropertiesView(IConfiguredECUFilter item)
        {
            // Saves the scroll position and the focused row, so swapping the data source does not
            // make the view jump. With no selected rows, the focused handle is used instead.
            int topRowIndex = this.mGridViewECUProperties.TopRowIndex;
            int[] selectedRow = this.mGridViewECUProperties.GetSelectedRows();
            if (selectedRow.Length == 0)
            {
                selectedRow = new[] { this.mGridViewECUProperties.FocusedRowHandle };
            }

            if (item != null)
            {
                // The property grid handlers later read DataSource back as List<IFilterProperty>
                // and index it by data source row.
                this.mGridControlECUProperties.DataSource = item.GetProperties();
                this.mSelectedFilterName.DisplayText = item.Name;
            }
            else
            {
                this.mGridControlECUProperties.DataSource = this.mPropertyDescriptor.Properties;
                this.mSelectedFilterName.DisplayText = "-";
            }

            this.mGridViewECUProperties.RefreshData();
            this.mGridViewECUProperties.ExpandAllGroups();
            this.mGridViewECUProperties.Invalidate();
            // Only the first saved row is restored. The top row is set last, and only if it was
            // valid, so changing focus cannot override the saved scroll position.
            this.mGridViewECUProperties.FocusedRowHandle = selectedRow[0];

            if (topRowIndex >= 0)
            {
                this.mGridViewECUProperties.TopRowIndex = topRowIndex;
            }
        }
        /// <summary>
        /// Gets the ECU filter based on the given row handle. The row handle is the row index in the grid.
        /// </summary>
        /// <param name="rowHandle">current row handle in the grid</param>
        /// <returns>the selected filter or null if no filter is available</returns>
        private IConfiguredECUFilter GetECUByRowHandle(int rowHandle)
        {
            // Negative handles, such as group rows or no row, yield null.
            if (rowHandle < 0)
            {
                return null;
            }
            // calculate the datasource row index.
            int rowIndex = this.mGridViewECUs.GetDataSourceRowIndex(rowHandle);
            // The data source index maps straight into ECUFilters because the grid is bound to
            // that collection. The Count check covers an empty model.
            if (this.mComponent.Model.ECUFilters.Count > 0 && rowIndex >= 0)
            {
                return this.mComponent.Model.ECUFilters[rowIndex];
            }
            return null;
        }
        /// <summary>
        /// Gets the filter property based on the given row handle. The row handle is the row index in the grid.
        /// </summary>
        /// <param name="rowHandle">current row handle in the grid</param>
        /// <returns>the selected property or null if no property is available</returns>
        private IFilterProperty GetPropertyByRowHandle(int rowHandle)
        {
            // Negative handles, such as group rows, yield null.
            if (rowHandle < 0)
            {
                return null;
            }

            // calculate the datasource row index.
            int rowIndex = this.mGridViewECUProperties.GetDataSourceRowIndex(rowHandle);
            if (rowIndex >= 0)
            {
                // The data source is whichever list UpdatePropertiesView last set: the selected
                // filter's properties or the placeholder.
                List<IFilterProperty> dataSource = this.mGridViewECUProperties.DataSource as List<IFilterProperty>;
                return dataSource[this.mGridViewECUProperties.GetDataSourceRowIndex(this.mGridViewECUProperties.FocusedRowHandle)];
            }
            return null;
        }

        #endregion

        #region - IFilterControlView members -
        /// <summary>
        /// The control type.
        /// </summary>
        public ControlType Type
        {
            get { return ControlType.ECUControl; }
        }
        /// <summary>
        /// The text to display. This text will be used by block view to display tab page headline.
        /// </summary>
        public string DisplayText
        {
            get { return TextResources.TEXT_ECU_FILTER; }
        }
        /// <summary>
        /// The index in the icon list which contains the icon of this control. 
        /// </summary>
        public int ImageIndex
        {
            get { return 2; }
        }
        /// <summary>
        /// The parent's user control where this control belongs to.
        /// </summary>
        public Control ParentControl
        {
            // This is the tab page passed to InitializeView, so it is null before that call.
            get { return mParentControl; }
        }
        /// <summary>
        /// This method returns the commands wrt the requested menu type.
        /// </summary>
        /// <param name="commands">The list where to add commands.</param>
        /// <param name="menuType">The usage menu item type.</param>
        /// <returns>
        /// True if the response list has one or more commands else false.
        /// </returns>
        public bool GetCommands(List<IMenuCommand> commands, CommandMenuType menuType, MenuGroup menuGroup)
        {
            // Fills the list in menu order. In the Edit group, an unknown menu type returns false
            // after the add command and a separator have already been added. The View group adds a
            // separator and the two grouping commands, and any other group adds nothing.
            switch (menuGroup)
            {
                case MenuGroup.Edit:
                    commands.Add(mCommandAddFromDatabase);
                    commands.Add(MenuCommands.Separator);

                    // "Active" here means having a database connection, as GetActiveItems defines
                    // it. For example, with three filters and none connected, the activation
                    // commands and copy are all disabled.
                    bool anySelectedItemActive = IsAnySelectedItemActive();
                    bool anyActiveItem = GetActiveItems().Any();
                    switch (menuType)
                    {
                        case CommandMenuType.ToolBarMenu:
                            mCmdActivateAll.Enabled = anyActiveItem;
                            commands.Add(mCmdActivateAll);
                            mCmdDeactivateAll.Enabled = anyActiveItem;
                            commands.Add(mCmdDeactivateAll);
                            break;
                        case CommandMenuType.ContextMenu:
                            mCmdActivate.Enabled = anySelectedItemActive;
                            commands.Add(mCmdActivate);
                            mCmdDeactivate.Enabled = anySelectedItemActive;
                            commands.Add(mCmdDeactivate);
                            break;
                        default:
                            return false;
                    }
                    
                    // select all commands
                    mCmdSelectAll.Enabled = GetItems().Any();
                    commands.Add(mCmdSelectAll);
                    commands.Add(MenuCommands.Separator);

                    // copy/paste/delete commands
                    mCmdCopy.Enabled = anySelectedItemActive;
                    commands.Add(mCmdCopy);
                    // Paste stays enabled while the copy list holds anything, even when nothing is
                    // selected.
                    mCmdPaste.Enabled = mFilter2Copy.Any();
                    commands.Add(mCmdPaste);

                    // Delete needs only a selection; the filters do not need a database
                    // connection.
                    mDeleteSelectedFilters.Enabled = GetSelectedItems().Any();
                    commands.Add(mDeleteSelectedFilters);

                    return true;
                case MenuGroup.View:
                    commands.Add(MenuCommands.Separator);
                    
                    // set grouping commands
                    commands.Add(mCommandGroupNone);
                    // Each grouping command carries its own index, and its handler updates both
                    // commands.
                    commands.Add(mCommandGroupChannel);

                    return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the list of all available filters in this control.
        /// </summary>
        /// <returns>the list of all available filters</returns>
        public List<IConfiguredFilter> GetItems()
        {
            // Builds a new list on each call, so callers can change it without touching the model.
            List<IConfiguredFilter> result = new List<IConfiguredFilter>();
            foreach (IConfiguredECUFilter filter in mComponent.Model.ECUFilters)
            {
                result.Add(filter);
            }
            return result;
        }
        /// <summary>
        /// Gets the list of all activated filters. 
        /// </summary>
        /// <returns>the list of activate filters</returns>
        public List<IConfiguredFilter> GetActiveItems()
        {
            // make result list
            List<IConfiguredFilter> list = new List<IConfiguredFilter>();

            // loop all available filter and take all active ones
            foreach (IConfiguredECUFilter filter in mComponent.Model.ECUFilters)
            {
                // Only the database connection decides here; the Enabled flag is not checked,
                // unlike in GetOverviewText.
                if (filter.HasDBConnection)
                {
                    list.Add(filter);
                }
            }
            return list;
        }
        /// <summary>
        /// Gets the selected filters from the grid view.
        /// </summary>
        /// <returns>a list of selected filters</returns>
        public List<IConfiguredFilter> GetSelectedItems()
        {
            // Every selection-based command and the drag start use this helper, so they all agree
            // on which rows count as selected.
            return Helper.GetSelectedAndFocusedGridRowItems(this.mGridViewECUs);
        }

        /// <summary>
        /// This method sets the group index.
        /// </summary>
        /// <param name="index">the new group index</param>
        public void SetGroupIndex(int index)
        {
            // Index 1 groups by channel, and any other value clears all grouping but is still
            // stored as given. For example, SetGroupIndex(1) resets every column and then puts the
            // Channel column at group level 0.
            if (index == 1)
            {
                foreach (GridColumn column in this.mGridViewECUs.Columns)
                {
                    column.GroupIndex = -1;
                }
                colChannel.GroupIndex = 0;
            }
            else
            {
                foreach (GridColumn column in this.mGridViewECUs.Columns)
                {
                    column.GroupIndex = -1;
                }
            }            
            mConfig.GroupIndex = index;
            // Expands every group so that rows do not stay hidden under collapsed headers.
            this.mGridViewECUs.ExpandAllGroups();
        }
        /// <summary>
        /// This method returns the group index.
        /// </summary>
        /// <returns>the group index</returns>
        public int GetGroupIndex()
        {
            return mConfig.GroupIndex;
        }

        public string GetOverviewText()
        {
            StringBuilder builder = new StringBuilder();
            foreach (IConfiguredECUFilter filter in mComponent.Model.ECUFilters)
            {
                // Only filters that are both enabled and connected are listed, each followed by ",
                // ".
                if (filter.Enabled && filter.HasDBConnection)
                {
                    builder.Append(filter.Name);
                    builder.Append(", ");
                }
            }
            if (builder.Length > 0)
            {
                // Drops the trailing separator: filters A and B produce "A, B, ", which becomes
                // "A, B". With no matching filter the result stays empty.
                builder.Length -= 2;
            }
            return builder.ToString();
        }

        public bool IsValidDropData(IDataObject data)
        {
            // get transfer format by extracting it from the pipe
            int dataFormat = DragAndDrop.ExtractTransferFormat(data);
            // Accepts the transfer format 2 and TransferFormat.LIST. Any other format is rejected
            // without touching the exchange client.
            if ((dataFormat == 2) || (dataFormat == TransferFormat.LIST))
            {
                // drop the received data (use a dedicated event handler for that purpose) 
                DragAndDrop.Drop(data, mDataExchangeClient);

                // check the number of stored symbols -> avoid empty selections 
                if (mDataExchangeClient.DropedSymbols.Count == 0)
                {
                    // The data has already been dropped into the client at this point, so after a
                    // true result DropData works from the symbols gathered here. A drop that
                    // yields no symbols is rejected.
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates one ECU filter per symbol the client holds. Each new filter raises
        /// OnFilterAdded, which leaves the last one created selected and focused.
        /// </summary>
        public void DropData()
        {
            //loop over all symbols
            foreach (ECUDataExchangeInfo info in mDataExchangeClient.DropedSymbols)
            {
                // build up and configure new filter block and add it to the filter block list
                mComponent.Model.CreateECUFilter(info.ECUName, info.DatabaseName, info.NetworkName);
            }
        }
        #endregion

        #region - grid control and grid view events -
        private void mGridViewECUs_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Maps the row handle to the model index and passes the filter and event to the shared
            // drawing routine.
            IConfiguredECUFilter filter = mComponent.Model.ECUFilters[this.mGridViewECUs.GetDataSourceRowIndex(e.RowHandle)];
            Drawing.DrawECUFilterCell(filter, e);
        }
        private void mGridViewECUs_ShowingEditor(object sender, CancelEventArgs e)
        {
            IConfiguredECUFilter filter = this.mComponent.Model.ECUFilters[this.mGridViewECUs.GetDataSourceRowIndex(this.mGridViewECUs.FocusedRowHandle)];
            // Editing is cancelled for a filter without a database connection, so its row cannot
            // be changed in place.
            if (!filter.HasDBConnection)
            {
                e.Cancel = true;
                return;
            }
        }
        private void mGridViewECUs_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Any selection change reloads the property grid, which shows a filter only when
            // exactly one is selected.
            UpdatePropertiesViewSelectedItem();
        }
        private void mGridViewECUs_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            IConfiguredECUFilter filter = GetECUByRowHandle(this.mGridViewECUs.FocusedRowHandle);

            if (filter != null)
            {
                // Enabled and Direction can take focus only on connected filters; the designer
                // already makes the Channel column unfocusable. If no filter is found, the
                // previous settings stay.
                colEnabled.OptionsColumn.AllowFocus = filter.HasDBConnection;
                colDirection.OptionsColumn.AllowFocus = filter.HasDBConnection;
            }
        }
        private void mGridViewECUs_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            if (e.FocusedColumn == null)
            {
                return;
            }
            // Check boxes open their editor on mouse down, so the click that focuses the cell also
            // reaches the editor. Other editors keep the mouse-up mode set in the designer.
            if (e.FocusedColumn.ColumnEdit is RepositoryItemCheckEdit)
            {
                mGridViewECUs.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
            }
            else
            {
                mGridViewECUs.OptionsBehavior.EditorShowMode = EditorShowMode.MouseUp;
            }
        }
        private void mGridViewECUs_MouseDown(object sender, MouseEventArgs e)
        {
            // Mouse and cell-value events go to the multi-select service, so an edit can be
            // applied to the other selected rows in its three columns.
            this.mMultiSelectEditService.MouseDown(e);
        }
        private void mGridViewECUs_MouseUp(object sender, MouseEventArgs e)
        {
            this.mMultiSelectEditService.MouseUp(e);
        }
        private void mGridViewECUs_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            this.mMultiSelectEditService.CellValueChanged(e);
        }

        private void mGridViewECUProperties_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            // Treats all group values as equal, so the ascending sort set in the designer does not
            // reorder the groups by their text.
            if (e.Column.FieldName == "Group")
            {
                e.Result = 0;
                e.Handled = true;
            }
        }
        private void mGridViewECUProperties_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // calculate the datasource row index.
            List<IFilterProperty> dataSource = this.mGridControlECUProperties.DataSource as List<IFilterProperty>;
            // The property list is read from the current data source, which UpdatePropertiesView
            // switches between the filter's list and the placeholder list.
            IFilterProperty filter = dataSource[this.mGridViewECUProperties.GetDataSourceRowIndex(e.RowHandle)];
            Drawing.DrawFilterPropertyCell(filter, e);
        }
        private void mGridViewECUProperties_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Only the Value column is checked; a read-only property cancels its editor there.
            if (this.mGridViewECUProperties.FocusedColumn.Name == "colValue")
            {
                List<IFilterProperty> dataSource = this.mGridViewECUProperties.DataSource as List<IFilterProperty>;
                // calculate the datasource row index.
                int rowIndex = this.mGridViewECUProperties.GetDataSourceRowIndex(this.mGridViewECUProperties.FocusedRowHandle);
                // retrieve the edit field in current data source row
                IFilterProperty propToEdit = dataSource[rowIndex];
                if ((propToEdit != null) && (propToEdit.ReadOnly))
                {
                    // cancel editing for read-only cells
                    e.Cancel = true;
                }
            }
        }
        private void mGridViewECUProperties_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // Picks the editor by property name. ChannelMask, Frames/PDUs (which uses the
            // direction editor), ServiceType and Channel get their drop-down lists, and any other
            // name keeps the column's editor. Read-only properties are skipped, matching
            // ShowingEditor.
            if (this.mGridViewECUProperties.FocusedColumn.Name == "colValue")
            {
                List<IFilterProperty> dataSource = this.mGridViewECUProperties.DataSource as List<IFilterProperty>;
                IFilterProperty propToEdit = dataSource[this.mGridViewECUProperties.GetDataSourceRowIndex(this.mGridViewECUProperties.FocusedRowHandle)];
                if (propToEdit != null && !propToEdit.ReadOnly)
                {
                    if (propToEdit.Name == "ChannelMask")
                    {
                        e.RepositoryItem = this.mInPlaceEditChannelMask;
                    }
                    else if (propToEdit.Name == "Frames/PDUs")
                    {
                        e.RepositoryItem = this.mInPlaceEditDirection;
                    }
                    else if (propToEdit.Name == "ServiceType")
                    {
                        e.RepositoryItem = this.mInPlaceEditServiceType;
                    }
                    else if (propToEdit.Name == "Channel")
                    {
                        e.RepositoryItem = this.mInPlaceEditChannel;
                    }
                }
            }
        }
        private void mGridViewECUProperties_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
             IFilterProperty property = GetPropertyByRowHandle(this.mGridViewECUProperties.FocusedRowHandle);
            if (property != null)
            {
                // A read-only property makes the Value column unfocusable for that row.
                this.colValue.OptionsColumn.AllowFocus = !property.ReadOnly;
            }
        }

        private void mGridViewECUs_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete, Ctrl+C and Ctrl+V do the same as the delete, copy and paste commands. Ctrl+C
            // copies only when a selected filter is connected, and both Ctrl shortcuts suppress
            // the key press even when nothing is copied.
            if (e.KeyCode == Keys.Delete)
            {
                if (Helper.GetUserConfimationForDeletion(this))
                {
                    this.DeleteSelectedFilters();
                }
            }
            else if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.C:
                        // copy selected item to clipboard
                        if (IsAnySelectedItemActive())
                        {
                            mFilter2Copy = GetSelectedItems();
                        }
                        e.SuppressKeyPress = true;
                        break;
                    case Keys.V:
                        // past filter from clipboard                    
                        mComponent.Model.CreateClonedFilters(mFilter2Copy);
                        e.SuppressKeyPress = true;
                        break;
                }
            }
        }

        #region - drag and drop events -
        private void mGridControlECUs_DragOver(object sender, DragEventArgs e)
        {
            // The drop data is evaluated only on the first DragOver of a drag; later events return
            // without changing e.Effect.
            if (mIsDragOver)
            {
                return;
            }
            mIsDragOver = true;
            IDataObject data = (DataObject)e.Data;
            e.Effect = IsValidDropData(data) ? DragDropEffects.Copy : DragDropEffects.None;
        }
        private void mGridControlECUs_DragLeave(object sender, EventArgs e)
        {
            // Leaving the grid resets the flag, so entering it again evaluates the data once more.
            mIsDragOver = false;
        }
        private void mGridControlECUs_DragDrop(object sender, DragEventArgs e)
        {
            // Resets the flag first, then builds filters from the symbols collected during
            // DragOver.
            mIsDragOver = false;
            DropData();
        }
        private void mGridControlECUs_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag can start only while the left button is held after a mouse down on the grid.
            if ((mDragHitInfo == null) || (e.Button != MouseButtons.Left))
            {
                return;
            }

            // get size of rect where drag and drop should happen
            Point p = mDragHitInfo.HitPoint;
            // The rectangle is the system drag size centred on the press point. For example, a 4×4
            // size pressed at (100, 50) covers x 98 to 101 and y 48 to 51, and the drag starts
            // once the mouse leaves it, provided the press began in a row cell.
            Rectangle rect = new Rectangle(new Point(p.X - SystemInformation.DragSize.Width / 2, mDragHitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);

            // check if user left it when he activated mouse press with his mouse
            if ((!rect.Contains(e.Location)) && (mDragHitInfo.InRowCell))
            {
                // now start drag and drop event
                mIsDragOver = false;
                List<IConfiguredFilter> filterList = Helper.GetSelectedAndFocusedGridRowItems(this.mGridViewECUs);
                // The selected filters are handed to the component's data exchange server,
                // together with the component.
                mComponent.DataExchangeServer.DragECUData(filterList, mComponent);
            }
        }
        /// <summary>
        /// Implements the mouse down event of the grid controlle in order to support drag and drop.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mGridControlECUs_MouseDown(object sender, MouseEventArgs e)
        {
            // Recorded on every press over the grid and read by MouseMove.
            this.mDragHitInfo = this.mGridViewECUs.CalcHitInfo(e.Location);
        }
        #endregion

        #region - dispose -
        /// <summary>
        /// Detaches the tooltip handler before disposing the controller, then disposes the
        /// designer's components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && mToolTipController != null)
            {
                mToolTipController.GetActiveObjectInfo -= mToolTipController_GetActiveObjectInfo;                
                mToolTipController.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #endregion

        #region - Windows Form Designer generated code -
        /// <summary>
        /// Designer-built layout: a split container holds the ECU grid on one side and, on the
        /// other, the selected-name label above the property grid. The ECU grid accepts drops and
        /// allows multi-select. The property grid is grouped by its Group column (GroupCount 1)
        /// with a custom sort and no column headers, and its Value column is the only one left
        /// editable.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ECUFilterControl));
            this.mBindingSourceECUs = new System.Windows.Forms.BindingSource(this.components);
            this.mGridControlECUs = new DevExpress.XtraGrid.GridControl();
            this.mContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mGridViewECUs = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditEnabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDirection = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditDirection = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colChannel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditChannel = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mInPlaceEditChannelMask = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mInPlaceEditServiceType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.mSelectedFilterName = new JaldaNex.FlexRay.FilterBlock.Controls.SelectedItemInfoControl();
            this.mGridControlECUProperties = new DevExpress.XtraGrid.GridControl();
            this.mGridViewECUProperties = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSourceECUs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlECUs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewECUs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditDirection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditChannel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditChannelMask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditServiceType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlECUProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewECUProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // mBindingSourceECUs
            // 
            this.mBindingSourceECUs.DataSource = typeof(JaldaNex.FlexRay.FilterBlock.IConfiguredECUFilter);
            // 
            // mGridControlECUs
            // 
            this.mGridControlECUs.AllowDrop = true;
            this.mGridControlECUs.ContextMenuStrip = this.mContextMenuStrip;
            this.mGridControlECUs.DataSource = this.mBindingSourceECUs;
            resources.ApplyResources(this.mGridControlECUs, "mGridControlECUs");
            this.mGridControlECUs.MainView = this.mGridViewECUs;
            this.mGridControlECUs.Name = "mGridControlECUs";
            this.mGridControlECUs.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mInPlaceEditDirection,
            this.mInPlaceEditChannelMask,
            this.mInPlaceEditServiceType,
            this.mInPlaceEditEnabled,
            this.mInPlaceEditChannel});
            this.mGridControlECUs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridViewECUs});
            this.mGridControlECUs.DragDrop += new System.Windows.Forms.DragEventHandler(this.mGridControlECUs_DragDrop);
            this.mGridControlECUs.DragOver += new System.Windows.Forms.DragEventHandler(this.mGridControlECUs_DragOver);
            this.mGridControlECUs.DragLeave += new System.EventHandler(this.mGridControlECUs_DragLeave);
            this.mGridControlECUs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mGridControlECUs_MouseDown);
            this.mGridControlECUs.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mGridControlECUs_MouseMove);
            // 
            // mContextMenuStrip
            // 
            this.mContextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(this.mContextMenuStrip, "mContextMenuStrip");
            this.mContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.mContextMenuStrip_Opening);
            // 
            // mGridViewECUs
            // 
            this.mGridViewECUs.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewECUs.Appearance.EvenRow.BackColor")));
            this.mGridViewECUs.Appearance.EvenRow.Options.UseBackColor = true;
            this.mGridViewECUs.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewECUs.Appearance.HideSelectionRow.BackColor")));
            this.mGridViewECUs.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("mGridViewECUs.Appearance.HideSelectionRow.ForeColor")));
            this.mGridViewECUs.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mGridViewECUs.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.mGridViewECUs.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewECUs.Appearance.HorzLine.BackColor")));
            this.mGridViewECUs.Appearance.HorzLine.Options.UseBackColor = true;
            this.mGridViewECUs.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewECUs.Appearance.VertLine.BackColor")));
            this.mGridViewECUs.Appearance.VertLine.Options.UseBackColor = true;
            this.mGridViewECUs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colEnabled,
            this.colName,
            this.colDirection,
            this.colChannel});
            this.mGridViewECUs.GridControl = this.mGridControlECUs;
            this.mGridViewECUs.Name = "mGridViewECUs";
            this.mGridViewECUs.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mGridViewECUs.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridViewECUs.OptionsCustomization.AllowColumnMoving = false;
            this.mGridViewECUs.OptionsCustomization.AllowFilter = false;
            this.mGridViewECUs.OptionsMenu.EnableColumnMenu = false;
            this.mGridViewECUs.OptionsMenu.EnableFooterMenu = false;
            this.mGridViewECUs.OptionsMenu.EnableGroupPanelMenu = false;
            this.mGridViewECUs.OptionsSelection.MultiSelect = true;
            this.mGridViewECUs.OptionsView.EnableAppearanceEvenRow = true;
            this.mGridViewECUs.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mGridViewECUs.OptionsView.ShowGroupPanel = false;
            this.mGridViewECUs.OptionsView.ShowIndicator = false;
            this.mGridViewECUs.PaintStyleName = "WindowsXP";
            this.mGridViewECUs.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mGridViewECUs_CustomDrawCell);
            this.mGridViewECUs.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.mGridViewECUs_SelectionChanged);
            this.mGridViewECUs.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mGridViewECUs_ShowingEditor);
            this.mGridViewECUs.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGridViewECUs_FocusedRowChanged);
            this.mGridViewECUs.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.mGridViewECUs_FocusedColumnChanged);
            this.mGridViewECUs.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.mGridViewECUs_CellValueChanged);
            this.mGridViewECUs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mGridViewECUs_KeyDown);
            this.mGridViewECUs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mGridViewECUs_MouseDown);
            this.mGridViewECUs.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mGridViewECUs_MouseUp);
            // 
            // colEnabled
            // 
            resources.ApplyResources(this.colEnabled, "colEnabled");
            this.colEnabled.ColumnEdit = this.mInPlaceEditEnabled;
            this.colEnabled.FieldName = "Enabled";
            this.colEnabled.Name = "colEnabled";
            // 
            // mInPlaceEditEnabled
            // 
            resources.ApplyResources(this.mInPlaceEditEnabled, "mInPlaceEditEnabled");
            this.mInPlaceEditEnabled.Name = "mInPlaceEditEnabled";
            this.mInPlaceEditEnabled.CheckedChanged += new System.EventHandler(this.mInPlaceEditEnabled_CheckedChanged);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowFocus = false;
            this.colName.OptionsColumn.ReadOnly = true;
            // 
            // colDirection
            // 
            resources.ApplyResources(this.colDirection, "colDirection");
            this.colDirection.ColumnEdit = this.mInPlaceEditDirection;
            this.colDirection.FieldName = "Direction";
            this.colDirection.Name = "colDirection";
            // 
            // mInPlaceEditDirection
            // 
            resources.ApplyResources(this.mInPlaceEditDirection, "mInPlaceEditDirection");
            this.mInPlaceEditDirection.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditDirection.Buttons"))))});
            this.mInPlaceEditDirection.Name = "mInPlaceEditDirection";
            this.mInPlaceEditDirection.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.mInPlaceEditDirection.SelectedIndexChanged += new System.EventHandler(this.mInPlaceEditDirection_SelectedIndexChanged);
            // 
            // colChannel
            // 
            this.colChannel.AppearanceCell.Options.UseTextOptions = true;
            this.colChannel.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colChannel, "colChannel");
            this.colChannel.ColumnEdit = this.mInPlaceEditChannel;
            this.colChannel.FieldName = "Channel";
            this.colChannel.Name = "colChannel";
            this.colChannel.OptionsColumn.AllowEdit = false;
            this.colChannel.OptionsColumn.AllowFocus = false;
            // 
            // mInPlaceEditChannel
            // 
            resources.ApplyResources(this.mInPlaceEditChannel, "mInPlaceEditChannel");
            this.mInPlaceEditChannel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditChannel.Buttons"))))});
            this.mInPlaceEditChannel.Name = "mInPlaceEditChannel";
            this.mInPlaceEditChannel.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.mInPlaceEditChannel.SelectedIndexChanged += new System.EventHandler(this.mInPlaceEditChannel_SelectedIndexChanged);
            // 
            // mInPlaceEditChannelMask
            // 
            resources.ApplyResources(this.mInPlaceEditChannelMask, "mInPlaceEditChannelMask");
            this.mInPlaceEditChannelMask.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditChannelMask.Buttons"))))});
            this.mInPlaceEditChannelMask.Name = "mInPlaceEditChannelMask";
            this.mInPlaceEditChannelMask.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.mInPlaceEditChannelMask.SelectedIndexChanged += new System.EventHandler(this.mInPlaceEditChannelMask_SelectedIndexChanged);
            // 
            // mInPlaceEditServiceType
            // 
            resources.ApplyResources(this.mInPlaceEditServiceType, "mInPlaceEditServiceType");
            this.mInPlaceEditServiceType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditServiceType.Buttons"))))});
            this.mInPlaceEditServiceType.Name = "mInPlaceEditServiceType";
            this.mInPlaceEditServiceType.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.mInPlaceEditServiceType.SelectedIndexChanged += new System.EventHandler(this.mInPlaceEditServiceType_SelectedIndexChanged);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.mGridControlECUs);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.mSelectedFilterName);
            this.splitContainer1.Panel2.Controls.Add(this.mGridControlECUProperties);
            // 
            // mSelectedFilterName
            // 
            resources.ApplyResources(this.mSelectedFilterName, "mSelectedFilterName");
            this.mSelectedFilterName.DisplayText = "-";
            this.mSelectedFilterName.Name = "mSelectedFilterName";
            // 
            // mGridControlECUProperties
            // 
            resources.ApplyResources(this.mGridControlECUProperties, "mGridControlECUProperties");
            this.mGridControlECUProperties.MainView = this.mGridViewECUProperties;
            this.mGridControlECUProperties.Name = "mGridControlECUProperties";
            this.mGridControlECUProperties.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridViewECUProperties});
            // 
            // mGridViewECUProperties
            // 
            this.mGridViewECUProperties.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewECUProperties.Appearance.HideSelectionRow.BackColor")));
            this.mGridViewECUProperties.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("mGridViewECUProperties.Appearance.HideSelectionRow.ForeColor")));
            this.mGridViewECUProperties.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mGridViewECUProperties.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.mGridViewECUProperties.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewECUProperties.Appearance.HorzLine.BackColor")));
            this.mGridViewECUProperties.Appearance.HorzLine.Options.UseBackColor = true;
            this.mGridViewECUProperties.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewECUProperties.Appearance.VertLine.BackColor")));
            this.mGridViewECUProperties.Appearance.VertLine.Options.UseBackColor = true;
            this.mGridViewECUProperties.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGroup,
            this.colName1,
            this.colValue});
            this.mGridViewECUProperties.GridControl = this.mGridControlECUProperties;
            this.mGridViewECUProperties.GroupCount = 1;
            resources.ApplyResources(this.mGridViewECUProperties, "mGridViewECUProperties");
            this.mGridViewECUProperties.Name = "mGridViewECUProperties";
            this.mGridViewECUProperties.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mGridViewECUProperties.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridViewECUProperties.OptionsCustomization.AllowColumnMoving = false;
            this.mGridViewECUProperties.OptionsCustomization.AllowFilter = false;
            this.mGridViewECUProperties.OptionsMenu.EnableColumnMenu = false;
            this.mGridViewECUProperties.OptionsMenu.EnableFooterMenu = false;
            this.mGridViewECUProperties.OptionsMenu.EnableGroupPanelMenu = false;
            this.mGridViewECUProperties.OptionsView.ShowColumnHeaders = false;
            this.mGridViewECUProperties.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mGridViewECUProperties.OptionsView.ShowGroupPanel = false;
            this.mGridViewECUProperties.OptionsView.ShowIndicator = false;
            this.mGridViewECUProperties.PaintStyleName = "WindowsXP";
            this.mGridViewECUProperties.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colGroup, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.mGridViewECUProperties.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mGridViewECUProperties_CustomDrawCell);
            this.mGridViewECUProperties.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.mGridViewECUProperties_CustomRowCellEditForEditing);
            this.mGridViewECUProperties.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mGridViewECUProperties_ShowingEditor);
            this.mGridViewECUProperties.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGridViewECUProperties_FocusedRowChanged);
            this.mGridViewECUProperties.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.mGridViewECUProperties_CustomColumnSort);
            // 
            // colGroup
            // 
            resources.ApplyResources(this.colGroup, "colGroup");
            this.colGroup.FieldName = "Group";
            this.colGroup.Name = "colGroup";
            this.colGroup.OptionsColumn.AllowEdit = false;
            this.colGroup.OptionsColumn.AllowFocus = false;
            this.colGroup.OptionsColumn.AllowMove = false;
            this.colGroup.OptionsColumn.AllowSize = false;
            this.colGroup.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colGroup.OptionsColumn.ReadOnly = true;
            this.colGroup.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colName1
            // 
            resources.ApplyResources(this.colName1, "colName1");
            this.colName1.FieldName = "DisplayName";
            this.colName1.Name = "colName1";
            this.colName1.OptionsColumn.AllowEdit = false;
            this.colName1.OptionsColumn.AllowFocus = false;
            this.colName1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colName1.OptionsColumn.ReadOnly = true;
            // 
            // colValue
            // 
            resources.ApplyResources(this.colValue, "colValue");
            this.colValue.FieldName = "Value";
            this.colValue.Name = "colValue";
            this.colValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // ECUFilterControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ECUFilterControl";
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSourceECUs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlECUs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewECUs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditDirection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditChannel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditChannelMask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditServiceType)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlECUProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewECUProperties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region - members -
        /// <summary>
        /// Owns the disposable parts the designer creates with it and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource mBindingSourceECUs;
        private DevExpress.XtraGrid.GridControl mGridControlECUs;
        private GridView mGridViewECUs;
        private GridColumn colEnabled;
        private GridColumn colName;
        private GridColumn colDirection;
        private RepositoryItemComboBox mInPlaceEditDirection;
        private RepositoryItemComboBox mInPlaceEditChannelMask;
        private RepositoryItemComboBox mInPlaceEditServiceType;
        private ContextMenuStrip mContextMenuStrip;
        private RepositoryItemCheckEdit mInPlaceEditEnabled;
        private SplitContainer splitContainer1;
        /// <summary>
        /// Its DataSource is replaced on every selection change by UpdatePropertiesView.
        /// </summary>
        private GridControl mGridControlECUProperties;
        private GridView mGridViewECUProperties;
        private GridColumn colGroup;
        private GridColumn colName1;
        private GridColumn colValue;
        /// <summary>
        /// Bound to the Channel field. The designer makes it neither editable nor focusable, and
        /// SetGroupIndex uses it as the only grouping column.
        /// </summary>
        private GridColumn colChannel;
        private RepositoryItemComboBox mInPlaceEditChannel;
        private SelectedItemInfoControl mSelectedFilterName;
        #endregion
    }
}
