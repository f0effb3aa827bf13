/*
 * Shows a filter block's frame filters in one grid and the properties of the single selected
 * filter in a second grid, which is grouped by property group. InitializeView must run once after
 * construction. It stores the component, subscribes to model and configuration events, fills the
 * combo editors, applies saved grouping and column visibility, and builds the menu commands that
 * GetCommands later hands out. Model add, remove and property events refresh the frame grid and
 * then rebuild the property grid through UpdatePropertiesViewSelectedItem, which every selection
 * change also goes through. Drag and drop creates filters from dropped database frames and sends
 * selected filters out, both through the data exchange classes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Accessibility;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Vector.Common.DevExpress;
using JaldaNex.CAN.FilterBlock.Controls;
using JaldaNex.DataExchange;

namespace JaldaNex.CAN.FilterBlock
{
	internal partial class FrameFilterControl : UserControl, IFilterControlView, IConfigurableColumnView 
    {
        /// <summary>
        /// Owner of the model, the configuration and the channel count; it is null until
        /// InitializeView, and nearly every handler below reads it.
        /// </summary>
        private FilterBlockComponent mComponent;
        /// <summary>
        /// Frame control configuration holding the current group index and the column settings;
        /// SetGroupIndex writes the group index back into it.
        /// </summary>
        private FrameControlConfiguration mConfig;
        private TabPage mParentControl;
        /// <summary>
        /// Hit info captured on mouse down; MouseMove measures drag distance from its HitPoint and
        /// starts a drag only if the press landed in a row cell.
        /// </summary>
        private GridHitInfo mDragHitInfo;
        /// <summary>
        /// Set on the first DragOver so the dropped data is parsed only once per entry; DragLeave,
        /// DragDrop and the start of an outgoing drag clear it.
        /// </summary>
        private bool mIsDragOver;
        /// <summary>
        /// Applies an edit in the channel, enabled or ID column to every selected row, fed by the
        /// cell change and mouse handlers at the end of the class.
        /// </summary>
        private XtraGridMultiSelectEditService mMultiSelectEditService;
    
        #region Commands
    
        /// <summary>
        /// Each command is created once in InitializeView; GetCommands only recomputes Enabled and
        /// adds these same instances to the caller's list.
        /// </summary>
        private CmdGeneralAction mCmdActivateSelected;
        private CmdGeneralAction mCmdDeactivateSelected;
        private CmdGeneralAction mCmdActivateAll;
        private CmdGeneralAction mCmdDeactivateAll;
        private CmdGeneralAction mCmdCopy;
        private CmdGeneralAction mCmdPaste;
        private CmdGeneralAction mCmdDeleteSelected;
        private CmdGeneralAction mCmdSelectAll;
        private CmdAddDatabaseFrameFilter mCmdAddFromDatabase;
        private CmdSetViewGroup mCmdGroupNone;
        private CmdSetViewGroup mCmdGroupChannel;
        private CmdGeneralAction mCmdAddRawFrameFilter;
        private CmdGeneralAction mCmdAddIDRangeFilter;
        private CmdGeneralAction mCmdColumnConfig;        
    
        #endregion
    
        /// <summary>
        /// Filters captured by Copy or Ctrl+C; Paste and Ctrl+V clone them through the model, so
        /// repeated pastes create new clones each time.
        /// </summary>
        private List<IConfiguredFilter> mFilter2Copy = new List<IConfiguredFilter>();
        private FrameDataExchangeClient mDataExchangeClient;
        private string mCurrentValidationError = "";
        /// <summary>
        /// Supplies the placeholder property rows shown when zero or several filters are selected.
        /// </summary>
        private FramePropertyDescriptorList mPropertyDescriptor;
        /// <summary>
        /// Only the CAN schema is offered to the column configuration dialog.
        /// </summary>
        private ReadOnlyCollection<FilterSchemaType> mSupportedSchemas = new ReadOnlyCollection<FilterSchemaType>(new[] { FilterSchemaType.CAN });
        /// <summary>
        /// Threshold used by GetOverviewText: with fewer configured channels than this, wildcard
        /// filters are listed under each channel; with this many or more they get one "CAN*" entry.
        /// </summary>
        internal static readonly uint sMinChannelsForSeperateWildcardChannelOverviewList = 4;

        /// <summary>
        /// Builds only the designer controls and the placeholder descriptor list; the control has
        /// no model or commands until InitializeView runs.
        /// </summary>
        public FrameFilterControl()
        {
            InitializeComponent();
            mPropertyDescriptor = new FramePropertyDescriptorList();
        }
    
	    public void InitializeView(FilterBlockComponent component, TabPage parentControl)
	    {
            mComponent = component;
		    mParentControl = parentControl;
            mDataExchangeClient = new FrameDataExchangeClient();

            // A configuration change can alter the channel count, so the handler rebuilds the
            // channel combo items.
            mComponent.OnConfigurationChanged += new System.EventHandler(mComponent_OnConfigurationChanged);
            mConfig = mComponent.ComponentConfiguration.GetControlConfiguration(ControlType.FrameControl) as FrameControlConfiguration;
            
            // Tag each column with its FilterColType; AdjustColumnSelection casts every column's
            // Tag to FilterColType, so all five designer columns must be tagged before it runs.
            GridColumn col = mGridViewFrames.Columns.ColumnByFieldName("Enabled");
            col.Tag = FilterColType.MsgEnabled;
            col = mGridViewFrames.Columns.ColumnByFieldName("ChannelText");
            col.Tag = FilterColType.MsgChannel;
            col = mGridViewFrames.Columns.ColumnByFieldName("IDText");
            col.Tag = FilterColType.MsgCANID;
            col = mGridViewFrames.Columns.ColumnByFieldName("SendNode");
            col.Tag = FilterColType.MsgSendNode;
            col = mGridViewFrames.Columns.ColumnByFieldName("Name");
            col.Tag = FilterColType.MsgName;
    
            // Reads the channel count from mComponent, so it must follow the assignment above.
            InitInPlaceEditors();
            // Restores grouping from the saved configuration; SetGroupIndex stores the index back,
            // which keeps mConfig and the grid in step.
            SetGroupIndex(mConfig.GroupIndex);
            // Binds the grid straight to the model's filter list, replacing the designer binding
            // source; later model events refresh it with RefreshDataSource.
            mGridControlFrames.DataSource = mComponent.Model.FrameFilters;
            // Start with exactly the focused row selected so the property grid shows one filter
            // rather than placeholders.
            mGridViewFrames.ClearSelection();
            mGridViewFrames.SelectRow(mGridViewFrames.FocusedRowHandle);
            mComponent.Model.FrameFilters.OnFilterPropertyChanged += new GenericFilterList<IConfiguredFrameFilter>.FilterPropertyChangedHandler(FrameFilters_OnFilterPropertyChanged);
            mComponent.Model.FrameFilters.OnFilterAdded += new GenericFilterList<IConfiguredFrameFilter>.FilterAddedHandler(FrameFilters_OnFilterAdded);
            mComponent.Model.FrameFilters.OnFilterRemoved += new GenericFilterList<IConfiguredFrameFilter>.FilterRemovedHandler(FrameFilters_OnFilterRemoved);
            
            // The action casts its parameter to ActionParams and creates a database frame filter
            // for the item it carries.
            mCmdAddFromDatabase = new CmdAddDatabaseFrameFilter(component, 
                param => 
                {
                    CmdAddDatabaseFrameFilter.ActionParams parms = ((CmdAddDatabaseFrameFilter.ActionParams)param);
                    mComponent.Model.CreateDatabaseFrameFilter(parms.item);
                });
            // Both group commands get the current index and the index they set, 0 for none and 1
            // for channel; CommandHandlerSetGroup keeps their CurrentGroupIndex in sync.
            mCmdGroupNone = new CmdSetViewGroup(CommandHandlerSetGroup, mConfig.GroupIndex, 0, TextResources.CMD_GROUP_NONE);
            mCmdGroupChannel = new CmdSetViewGroup(CommandHandlerSetGroup, mConfig.GroupIndex, 1, TextResources.CMD_GROUP_CHANNEL);
            // A filter is created only if the dialog returns OK and its channel text parses;
            // otherwise the command ends without a change or a message.
            mCmdAddRawFrameFilter = new CmdGeneralAction(TextResources.CMD_ADD_FRAME_FILTER, 
                param =>
                {
                    AddRawFrameFilterWindow win = new AddRawFrameFilterWindow(component);
                    if (win.ShowDialog() == DialogResult.OK)
                    {
                        int newChannel = 0;
                        bool validChannel = Utils.TryParseChannelNumber(win.Channel, out newChannel);
                        if (validChannel)
                        {
                            mComponent.Model.CreateRawFrameFilter(win.ID, newChannel); 
                        }
                    }
                });
            mCmdAddIDRangeFilter = new CmdGeneralAction(TextResources.CMD_ADD_ID_RANGE_FILTER, 
                param =>
                {
                    AddIDRangeFilterWindow win = new AddIDRangeFilterWindow(component);
                    if (win.ShowDialog() == DialogResult.OK)
                    {
                        int newChannel = 0;
                        bool validChannel = Utils.TryParseChannelNumber(win.Channel, out newChannel);
                        if (validChannel)
                        {
                            mComponent.Model.CreateIDRangeFilter(win.ID1, win.ID2, newChannel); 
                        }
                    }
                });
            // Asks for confirmation first; unlike the Delete key path, this does not move focus to
            // a target row afterwards.
            mCmdDeleteSelected = new CmdGeneralAction(TextResources.CMD_DELETE, 
                param =>
                {
                    if (Utils.GetUserConfimationForDeletion(this))
                    {
				        mComponent.Model.DeleteFilters(GetSelectedItems(), true);	                    
                    }
                });
            // The selected variants act on the selection, the all variants on every filter in the
            // model; GetCommands offers the first pair in context menus and the second in
            // toolbars.
            mCmdActivateSelected = new CmdGeneralAction(TextResources.CMD_ACTIVATE, 
                _ => SetFilterEnabled(true, GetSelectedItems()));
            mCmdDeactivateSelected = new CmdGeneralAction(TextResources.CMD_DEACTIVATE,
                _ => SetFilterEnabled(false, GetSelectedItems()));
            mCmdActivateAll = new CmdGeneralAction(TextResources.CMD_ACTIVATE_ALL,
                _ => SetFilterEnabled(true, GetItems()));
            mCmdDeactivateAll = new CmdGeneralAction(TextResources.CMD_DEACTIVATE_ALL, 
                _ => SetFilterEnabled(false, GetItems()));
            // Copy stores the selection list; Paste passes that list to the model to clone it.
            mCmdCopy = new CmdGeneralAction(TextResources.CMD_COPY, 
                param => mFilter2Copy = GetSelectedItems());
            mCmdPaste = new CmdGeneralAction(TextResources.CMD_PASTE, 
                param => mComponent.Model.CreateClonedFilters(mFilter2Copy));
            mCmdSelectAll = new CmdGeneralAction(TextResources.CMD_SELECT_ALL, 
                param => mGridViewFrames.SelectAll());
            mCmdColumnConfig = new CmdGeneralAction(TextResources.CMD_COLUMN_CONFIG, 
                param =>
                {
                    // After OK, column visibility is reapplied from the configuration and the
                    // model is marked dirty.
                    ColumnConfigurationWindow win = new ColumnConfigurationWindow(mComponent, this);
                    if (win.ShowDialog() == DialogResult.OK)
                    {
                        AdjustColumnSelection();
                        mComponent.Model.SetDataDirty();
                    }
                });
            // Only the channel, enabled and ID columns take part in multi-row editing; name and
            // send node columns are read-only in the designer.
            mMultiSelectEditService = new XtraGridMultiSelectEditService(mGridViewFrames, new GridColumn[] { colChannel, colEnabled, colID });
            // Runs last because it needs the column tags and mConfig set above.
            AdjustColumnSelection();
	    }
    
        /// <summary>
        /// The parameter must be a boxed int. Regrouping is skipped when the index is unchanged,
        /// but both commands always receive the current index; for example, choosing Channel while
        /// already grouped by channel only re-syncs them.
        /// </summary>
        private void CommandHandlerSetGroup(object param)
        {
            int newIndex = (int)param;
            if (newIndex != mConfig.GroupIndex)
            {
                SetGroupIndex(newIndex);
            }
            mCmdGroupNone.CurrentGroupIndex = mConfig.GroupIndex;
            mCmdGroupChannel.CurrentGroupIndex = mConfig.GroupIndex;
        }

        /// <summary>
        /// Casts the command parameter to ActionParams and creates a database frame filter for its
        /// item, as the database command's own action does.
        /// </summary>
        private void CommandHandlerAddFromDatabase(object param)
        {
            CmdAddDatabaseFrameFilter.ActionParams parms = ((CmdAddDatabaseFrameFilter.ActionParams)param);
            mComponent.Model.CreateDatabaseFrameFilter(parms.item);
        }
    
        /// <summary>
        /// Drops the removed filter from the copy list so a later paste does not clone it, and
        /// clears the selection because row handles now point at other rows.
        /// </summary>
        private void FrameFilters_OnFilterRemoved(object sender, IConfiguredFrameFilter data)
        {
            mFilter2Copy.Remove(data);
            mGridViewFrames.ClearSelection();
            mGridControlFrames.RefreshDataSource();
            UpdatePropertiesViewSelectedItem();
        }
    
        private void FrameFilters_OnFilterAdded(object sender, IConfiguredFrameFilter data)
        {
            // Refresh first so the new filter has a row; IndexOf gives its data source index, and
            // GetRowHandle turns that into the row handle, which can differ while grouping is
            // active.
            mGridControlFrames.RefreshDataSource();
            int rowHandle = mComponent.Model.FrameFilters.IndexOf(data);
            mGridViewFrames.MakeRowVisible(mGridViewFrames.GetRowHandle(rowHandle), false);
            // The new filter becomes the only selected and focused row, so the property grid shows
            // it.
            mGridViewFrames.ClearSelection();
            mGridViewFrames.SelectRow(mGridViewFrames.GetRowHandle(rowHandle));
            mGridViewFrames.FocusedRowHandle = mGridViewFrames.GetRowHandle(rowHandle);
            UpdatePropertiesViewSelectedItem();
        }
    
        /// <summary>
        /// Forwards the change so the multi-select service can copy the value to the other selected
        /// rows.
        /// </summary>
        private void mGridViewFrames_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            Console.WriteLine(e.Column.GetCaption());
            mMultiSelectEditService.CellValueChanged(e);
        }
    
        private void FrameFilters_OnFilterPropertyChanged(object sender, IConfiguredFrameFilter data, string property)
        {
            // IndexOf returns -1 when the filter is no longer in the list, and then no row is
            // refreshed.
            int rowHandle = mComponent.Model.FrameFilters.IndexOf(data);
            if (rowHandle != -1)
            {
                mGridViewFrames.RefreshRow(mGridViewFrames.GetRowHandle(rowHandle));
                UpdatePropertiesViewSelectedItem();
            }
            
            // With channel grouping, a changed channel moves the row to another group, so grouping
            // is cleared and reapplied. Row handles change in that step, so a single selected row
            // is remembered by its data source index and selected again afterwards; with several
            // rows selected the selection is not restored.
            if (mConfig.GroupIndex == (int)FilterFrameGroup.Channel && property == "ChannelNumber")
            {
                ICollection<int> selectedHandles = Helper.GetSelectedAndFocusedRowsHandles(mGridViewFrames);
                int dataSourceRowIndex = -1;
                if (selectedHandles.Count == 1)
                {
                    IEnumerator<int> enumerator = selectedHandles.GetEnumerator();
                    enumerator.MoveNext();
                    dataSourceRowIndex = mGridViewFrames.GetDataSourceRowIndex(enumerator.Current);
                }
                mGridViewFrames.ClearGrouping();
                SetGroupIndex(mConfig.GroupIndex);
    
                // restore selection
                if (dataSourceRowIndex != -1)
                {
                    mGridViewFrames.ClearSelection();
                    mGridViewFrames.SelectRow(mGridViewFrames.GetRowHandle(dataSourceRowIndex));
                }
            }
        }
    
        /// <summary>
        /// Rebuilds the channel list from scratch; with three configured channels the items become
        /// "1", "2", "3" and then the any-channel text, which is always last.
        /// </summary>
        private void mComponent_OnConfigurationChanged(object sender, EventArgs e)
        {
            mInPlaceEditChannel.Items.Clear();
            for (int i = 1; i <= mComponent.GetConfiguredChannels(); i++)
            {
                mInPlaceEditChannel.Items.Add(i.ToString());
            }
            mInPlaceEditChannel.Items.Add(Misc.ResourceStringCache.anyChannelText);
            UpdatePropertiesViewSelectedItem();
        }
    
        /// <summary>
        /// Fills the combos once during InitializeView; later channel changes are handled by
        /// mComponent_OnConfigurationChanged, which clears the channel items before refilling them.
        /// </summary>
        private void InitInPlaceEditors()
        {
            mInPlaceEditEnabledCBox.Items.AddRange(new string[] { TextResources.TEXT_PROP_NAME_ENABLED_YES, TextResources.TEXT_PROP_NAME_ENABLED_NO });
            mInPlaceEditDataFieldCBox.Items.AddRange(DataFieldFlag.GetValues());
            mInPlaceEditMessageFlag.Items.AddRange(MessageFlag.GetValues());
            for (int i = 1; i <= mComponent.GetConfiguredChannels(); i++)
            {
                mInPlaceEditChannel.Items.Add(i.ToString());
            }
            mInPlaceEditChannel.Items.Add(Misc.ResourceStringCache.anyChannelText);
        }
    
        /// <summary>
        /// Returns null when the handle does not belong to a row holding a frame filter, such as a
        /// group row.
        /// </summary>
        private IConfiguredFrameFilter GetSelectedItem(int focusedRowHandle)
        {
            return (mGridViewFrames.GetRow(focusedRowHandle) as IConfiguredFrameFilter);
        }
    
        /// <summary>
        /// The target handle is computed before deleting, while the selection still exists; a
        /// negative value means there is no row to move focus to.
        /// </summary>
        private void DeleteSelectedFilters()
        {
            int targetHandle = Helper.GetTargetHandleAfterDeletion(mGridViewFrames);
            mComponent.Model.DeleteFilters(Helper.GetSelectedGridRowItems(mGridViewFrames), true);

            if (targetHandle >= 0)
            {
                mGridViewFrames.SelectRow(targetHandle);
                mGridViewFrames.FocusedRowHandle = targetHandle;
            }
        }
    
        /// <summary>
        /// Several selected rows show the placeholder descriptors; otherwise the first item from
        /// GetSelectedItems is shown, or the placeholders when that list is empty.
        /// </summary>
        private void UpdatePropertiesViewSelectedItem()
        {
            if (Helper.GetSelectedRowsCount(mGridViewFrames) > 1)
            {
                UpdatePropertiesView(null);
            }
            else
            {
                List<IConfiguredFilter> selectedItem = GetSelectedItems();
                UpdatePropertiesView(selectedItem.Count > 0 ? (IConfiguredFrameFilter)selectedItem[0] : null);
            }
        }
    
        /// <summary>
        /// Saves the scroll position and focused row before clearing, then restores them after
        /// refilling, so switching filters keeps the same row position in view.
        /// </summary>
        private void UpdatePropertiesView(IConfiguredFrameFilter item)
        {
            int topRow = mGridViewFrameProperties.TopRowIndex;
            int[] selectedRows = mGridViewFrameProperties.GetSelectedRows();
            // With no selected rows, the focused row handle is kept instead, which gives
            // selectedRows[0] a value later.
            if (selectedRows.Length == 0)
            {
                selectedRows = new int[] { mGridViewFrameProperties.FocusedRowHandle };
            }
    
            mBindingSourceFrameProperties.Clear();
            if (item != null)
            {
                List<IFilterProperty> properties = item.GetProperties();
                foreach (IFilterProperty property in properties)
                {
                    mBindingSourceFrameProperties.Add(property);
                }
            }
            else
            {
                foreach (IFilterProperty property in mPropertyDescriptor.Properties)
                {
                    mBindingSourceFrameProperties.Add(property);
                }
            }
    
            mSelectedFilterName.DisplayText = Helper.GetDisplayText(item);
            mGridViewFrameProperties.RefreshData();
            // The view groups by the Group column, so groups are expanded after each refill to
            // show every property row.
            mGridViewFrameProperties.ExpandAllGroups();
            mGridViewFrameProperties.Invalidate();
            mGridViewFrameProperties.FocusedRowHandle = selectedRows[0];
            // A negative top row index is not restored.
            if (topRow >= 0)
            {
                mGridViewFrameProperties.TopRowIndex = topRow;
            }
        }
    
        public ControlType Type 
        {
            get { return ControlType.FrameControl; }
        }
    
        public string DisplayText
        {
            get { return TextResources.TEXT_FRAME_FILTER; }
        }
    
        public int ImageIndex 
        {
            get { return 0; }
        }    
    
        /// <summary>
        /// The tab page passed to InitializeView.
        /// </summary>
        public Control ParentControl
        {
            get { return mParentControl; }
        }
    
        /// <summary>
        /// For the Edit group, Enabled flags are recomputed from the current selection and the copy
        /// list on every call. The three add commands and a separator are added first; then the
        /// context menu gets activate and deactivate for the selection and the toolbar gets them
        /// for all filters. Any other menu type returns false after those first four entries. The
        /// Focus group gets grouping and column configuration; every other group returns false.
        /// </summary>
        public bool GetCommands(List<IMenuCommand> commands, CommandMenuType menuType, CommandMenuGroup menuGroup)
        {
            if (menuGroup == CommandMenuGroup.Edit)
            {
                bool anySelected = GetSelectedItems().Any();
                bool anyItems = GetItems().Any();
                mCmdSelectAll.Enabled = anyItems;
                mCmdActivateAll.Enabled = anyItems;
                mCmdDeactivateAll.Enabled = anyItems;
                mCmdActivateSelected.Enabled = anySelected;
                mCmdDeactivateSelected.Enabled = anySelected;
    			mCmdDeleteSelected.Enabled = anySelected;
                mCmdCopy.Enabled = anySelected;
                mCmdPaste.Enabled = mFilter2Copy.Any();
    
                commands.Add(mCmdAddFromDatabase);
                commands.Add(mCmdAddRawFrameFilter);
                commands.Add(mCmdAddIDRangeFilter);
                commands.Add(MenuCommands.Separator);
                switch (menuType)
                {
                    case CommandMenuType.ContextMenu:
                        commands.Add(mCmdActivateSelected);
                        commands.Add(mCmdDeactivateSelected);
                        break;

                    case CommandMenuType.ToolbarMenu:
                        commands.Add(mCmdActivateAll);
                        commands.Add(mCmdDeactivateAll);
                        break;

                    default:
                        return false;
                }
                commands.Add(mCmdSelectAll);
                commands.Add(MenuCommands.Separator);
                commands.Add(mCmdCopy);
                commands.Add(mCmdPaste);
                commands.Add(mCmdDeleteSelected);
                return true;
            }
            else if (menuGroup == CommandMenuGroup.Focus)
            {
                commands.Add(MenuCommands.Separator);
                commands.Add(mCmdGroupNone);
                commands.Add(mCmdGroupChannel);
                commands.Add(MenuCommands.Separator);
                commands.Add(mCmdColumnConfig);
                return true;
            }
    		return false;
        }
            
        /// <summary>
        /// Copies the model's filters into a new list, so callers can change the list without
        /// changing the model.
        /// </summary>
        public List<IConfiguredFilter> GetItems()
        {
            List<IConfiguredFilter> items = new List<IConfiguredFilter>();
            foreach (IConfiguredFrameFilter filter in mComponent.Model.FrameFilters)
            {
                items.Add(filter);
            }
            return items;
        }
    
        public List<IConfiguredFilter> GetSelectedItems()
        {
            return Utils.GetSelectedOrFocusedGridRowItems(mGridViewFrames);
        }
        
        /// <summary>
        /// All group indices are cleared first so that at most the channel column groups; any index
        /// other than Channel leaves the grid ungrouped. The index is then stored in the
        /// configuration.
        /// </summary>
        public void SetGroupIndex(int index)
        {
            if (index == (int)FilterFrameGroup.Channel)
            {
                foreach (GridColumn col in mGridViewFrames.Columns)
                {
                    col.GroupIndex = -1;
                }
                colChannel.GroupIndex = 0;
            }
            else
            {
                foreach (GridColumn col in mGridViewFrames.Columns)
                {
                    col.GroupIndex = -1;
                }
            }
    
            mConfig.GroupIndex = index;    
            mGridViewFrames.ExpandAllGroups();
        }
    
        public int GetGroupIndex()
        {
            return mConfig.GroupIndex;
        }
    
        /// <summary>
        /// Lists enabled filters by channel, ascending through the sorted dictionary; disabled
        /// filters are skipped and no enabled filters gives an empty string. Wildcard-channel
        /// filters are merged into channels 1 to the configured count when there are fewer than
        /// four channels. For example, with two channels, filter A on channel 1 and wildcard filter
        /// B give "CAN1 (A, B); CAN2 (B)". With four channels they give "CAN* (B); CAN1 (A)".
        /// </summary>
        public string GetOverviewText()
        {
            StringBuilder sb = new StringBuilder();
            SortedDictionary<int, List<IConfiguredFrameFilter>> filterByChannelDict = new SortedDictionary<int, List<IConfiguredFrameFilter>>();
            foreach (IConfiguredFrameFilter filter in mComponent.Model.FrameFilters)
            {
                if (filter.Enabled)
                {
                    if (!filterByChannelDict.ContainsKey(filter.ChannelNumber))
                    {
                        List<IConfiguredFrameFilter> tmpList = new List<IConfiguredFrameFilter>();
                        filterByChannelDict.Add(filter.ChannelNumber, tmpList);
                    }
                    filterByChannelDict[filter.ChannelNumber].Add(filter);
                }
            }

            List<IConfiguredFrameFilter> cfList;
            if (filterByChannelDict.TryGetValue((int)ApplicationChannel.CHANNEL_WILDCARD, out cfList))
            {
                filterByChannelDict.Remove((int)ApplicationChannel.CHANNEL_WILDCARD);
                int configuredChannels = mComponent.GetConfiguredChannels();
                if (configuredChannels < sMinChannelsForSeperateWildcardChannelOverviewList)
                {
                    // Channels are numbered from 1, so the loop covers 1 through
                    // configuredChannels; channels with no own filters get a copy of the wildcard
                    // list.
                    for (int channel = 1; channel < configuredChannels + 1; ++channel)
                    {
                        List<IConfiguredFrameFilter> value;
                        if (filterByChannelDict.TryGetValue(channel, out value))
                        {
                            value.AddRange(cfList);
                        }
                        else
                        {
                            value = new List<IConfiguredFrameFilter>(cfList);
                            filterByChannelDict.Add(channel, value);
                        }
                    }
                }
                else
                {
                    // The wildcard entry is written before the loop below, so it always comes
                    // first in the text.
                    sb.Append("CAN* (");
                    cfList.ForEach(filter =>
                    {
                        sb.Append(filter.IDText);
                        sb.Append(", ");
                    });
                    if (sb.Length > 2)
                    {
                        sb.Length -= 2;
                    }

                    sb.Append("); ");
                }
            }

            foreach (KeyValuePair<int, List<IConfiguredFrameFilter>> pair in filterByChannelDict)
            {
                sb.Append("CAN" + pair.Key + " (");
                foreach (IConfiguredFrameFilter filter in pair.Value)
                {
                    sb.Append(filter.IDText);
                    sb.Append(", ");
                }
                // Each list holds at least one filter, so the last two characters are the final ",
                // " after the IDs.
                if (sb.Length > 0)
                {
                    sb.Length -= 2;
                }
                sb.Append("); ");
            }
            // Removes the trailing "; " left by the last entry.
            if (sb.Length > 0)
            {
                sb.Length -= 2;
            }
            return sb.ToString();
        }
    
        /// <summary>
        /// Returns the configuration's own list, so changes made through it change
        /// mConfig.ColumnConfig.
        /// </summary>
        public List<IConfiguredColumn> GetColumns()
        {
            return mConfig.ColumnConfig;
        }
    
        /// <summary>
        /// Types not listed below leave both out values empty.
        /// </summary>
        public void GetColumnInfo(FilterColType type, out string colName, out string colDescription)
        {
            colName = "";
            colDescription = "";
            switch (type)
            {
                case FilterColType.MsgEnabled:
                    colName = TextResources.TEXT_PROP_NAME_ENABLED;
                    colDescription = TextResources.TEXT_DESCRIPTION_ENABLED;
                    break;
    
                case FilterColType.MsgName:
                    colName = TextResources.TEXT_PROP_NAME_MESSAGE;
                    colDescription = TextResources.TEXT_DESCRIPTION_MESSAGE_NAME;
                    break;
    
                case FilterColType.MsgCANID:
                    colName = TextResources.TEXT_PROP_NAME_CAN_ID;
                    colDescription = TextResources.TEXT_DESCRIPTION_CAN_ID;
                    break;
    
                case FilterColType.MsgSendNode:
                    colName = TextResources.TEXT_PROP_NAME_SENDNODE;
                    colDescription = TextResources.TEXT_DESCRIPTION_SEND_NODE;
                    break;
    
                case FilterColType.MsgChannel:
                    colName = TextResources.TEXT_PROP_NAME_CHANNEL;
                    colDescription = TextResources.TEXT_DESCRIPTION_CHANNEL;
                    break;
            }
        }
    
        public void GetSchemas(out FilterSchemaType defaultSchema, out ReadOnlyCollection<FilterSchemaType> supportedSchemas)
        {
            defaultSchema = mComponent.ComponentConfiguration.SchemaType;
            supportedSchemas = mSupportedSchemas;
        }
    
        /// <summary>
        /// Only CAN has a name and default columns; any other schema returns an empty name and an
        /// empty column list.
        /// </summary>
        public void GetSchemaInfo(FilterSchemaType schema, out string schemaName, out ReadOnlyCollection<FilterColType> defaultColumns)
        {
            schemaName = "";
            defaultColumns = new ReadOnlyCollection<FilterColType>(new FilterColType[] { });
            switch (schema)
            {
                case FilterSchemaType.CAN:
                    schemaName = TextResources.TEXT_SCHEMA_TYPE_CAN;
                    defaultColumns = new ReadOnlyCollection<FilterColType>(new FilterColType[] { 
                        FilterColType.MsgEnabled, 
                        FilterColType.MsgName, 
                        FilterColType.MsgCANID, 
                        FilterColType.MsgSendNode,
                        FilterColType.MsgChannel});
                    break;
            }
        }
    
        /// <summary>
        /// Columns with no configuration entry stay visible; for example, if the configuration
        /// lists only the send node column as hidden, the other four are shown.
        /// </summary>
        private void AdjustColumnSelection()
        {
            List<IConfiguredColumn> colConfig = GetColumns();
            foreach (GridColumn col in mGridViewFrames.Columns)
            {
                IConfiguredColumn confCol = colConfig.Find(param => param.Type == (FilterColType)col.Tag);
                col.Visible = (confCol == null) ? true : confCol.Visible;
            }
        }

        private void mGridViewFrames_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            UpdatePropertiesViewSelectedItem();
        }

        /// <summary>
        /// GetSelectedItem returns null for non-filter rows, so only filter rows get custom
        /// drawing.
        /// </summary>
        private void mGridViewFrames_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            IConfiguredFrameFilter filter = GetSelectedItem(e.RowHandle);
            if (filter != null)
            {
                Drawing.DrawFrameFilterCell(filter, e);
            }
        }

        private void mGridViewFrameProperties_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Row handles are grid positions, so they are mapped to the data source index before
            // reading the binding source.
            IFilterProperty prop = mBindingSourceFrameProperties[mGridViewFrameProperties.GetDataSourceRowIndex(e.RowHandle)] as IFilterProperty;
            if (prop != null)
            {
                Drawing.DrawFilterPropertyCell(prop, e);
            }
        }
    
        /// <summary>
        /// Cancels the editor for read-only properties in the value column; other columns are not
        /// focusable in the designer.
        /// </summary>
        private void mGridViewFrameProperties_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (mGridViewFrameProperties.FocusedColumn.Name == "colValue")
            {
                IFilterProperty property = mBindingSourceFrameProperties[mGridViewFrameProperties.GetDataSourceRowIndex(mGridViewFrameProperties.FocusedRowHandle)] as IFilterProperty;
                if (property != null && property.ReadOnly)
                {
                    e.Cancel = true;
                }
            }
        }

        private void mGridViewFrameProperties_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.Name != "colValue")
                return;

            int rowHanlde = mGridViewFrameProperties.GetDataSourceRowIndex(e.RowHandle);
            if (rowHanlde < 0)
                return;

            IFilterProperty filterProperty = mBindingSourceFrameProperties[mGridViewFrameProperties.GetDataSourceRowIndex(e.RowHandle)] as IFilterProperty;
            if (filterProperty == null || filterProperty.ReadOnly)
                return;
        }

        /// <summary>
        /// Chooses the editor for an editable value by property group and display name: in the
        /// common group, channel, CAN ID, enabled and data field each get their own editor, and
        /// every message flag uses the flag combo. Any other editable property keeps the column's
        /// default editor. The match is on resource text, so the properties must report the same
        /// strings.
        /// </summary>
        private void mGridViewFrameProperties_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            if (mGridViewFrameProperties.FocusedColumn.Name == "colValue")
            {
                IFilterProperty property =  mBindingSourceFrameProperties[mGridViewFrameProperties.GetDataSourceRowIndex(mGridViewFrameProperties.FocusedRowHandle)] as IFilterProperty;
                if (property != null)
                {
                    if (!property.ReadOnly)
                    {
                        if (property.Group == TextResources.TEXT_PROP_GROUP_COMMON)
                        {
                            if (property.DisplayName == TextResources.TEXT_PROP_NAME_CHANNEL)
                            {
                                e.RepositoryItem = mInPlaceEditChannel;
                            }
                            else if (property.DisplayName == TextResources.TEXT_PROP_NAME_CAN_ID)
                            {
                                e.RepositoryItem = mInPlaceEditIDs;
                            }
                            else if (property.DisplayName == TextResources.TEXT_PROP_NAME_ENABLED)
                            {
                                e.RepositoryItem = mInPlaceEditEnabledCBox;
                            }
                            else if (property.DisplayName == TextResources.TEXT_PROP_NAME_DATA_FIELD)
                            {
                                e.RepositoryItem = mInPlaceEditDataFieldCBox;
                            }
                        }
                        else if (property.Group == TextResources.TEXT_PROP_GROUP_MESSAGE_FLAGS)
                        {
                            e.RepositoryItem = mInPlaceEditMessageFlag;
                        }
                    }
                }
            }
        }
    
        /// <summary>
        /// Reports every pair of Group values as equal, so no alphabetical ordering is applied to
        /// the property groups.
        /// </summary>
        private void mGridViewFrameProperties_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Column.FieldName == "Group")
            {
                e.Result = 0;
                e.Handled = true;
            }
        }
    
        private void mContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The context menu items are built by the shared utility each time it opens.
            Utils.InitializeContextMenuEdit(this, mContextMenuStrip, e);
        }
    	
        /// <summary>
        /// Acts only when exactly one filter is selected. Frame filters open the raw frame dialog
        /// and range filters open the range dialog. After OK, the ID or range is always applied,
        /// but the channel changes only if its text parses; an unparsable channel keeps the old one
        /// while the new ID is still set.
        /// </summary>
        private void mInPlaceEditIDs_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            List<IConfiguredFilter> filters = Helper.GetSelectedAndFocusedGridRowItems(mGridViewFrames);
            if (filters.Count == 1)
            {
                IConfiguredEvent configEvent = filters[0].ConfigEvent;
                IConfiguredCANFrame canMsg = configEvent as IConfiguredCANFrame;
                if (canMsg != null)
                {
                    IConfiguredFrameFilter filter = filters[0] as IConfiguredFrameFilter;
                    AddRawFrameFilterWindow dlg = new AddRawFrameFilterWindow(mComponent, filter);
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        filter.ID1 = dlg.ID;
                        int newChannel = 0;
                        bool validChannel = Utils.TryParseChannelNumber(dlg.Channel, out newChannel);
                        if (validChannel)
                        {
                            filter.ChannelNumber = newChannel;
                        }
                    }
                    return;
                }

                IConfiguredCANIDRange idRange = configEvent as IConfiguredCANIDRange;
                if (idRange != null)
                {
                    IConfiguredFrameFilter filter = filters[0] as IConfiguredFrameFilter;
                    AddIDRangeFilterWindow dlg = new AddIDRangeFilterWindow(mComponent, filter);
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        filter.SetIDRange(dlg.ID1, dlg.ID2);
                        int newChannel = 0;
                        bool validChannel = Utils.TryParseChannelNumber(dlg.Channel, out newChannel);
                        if (validChannel)
                        {
                            filter.ChannelNumber = newChannel;
                        }
                    }
                }
            }
        }
    
        /// <summary>
        /// Starts cancelled and is released only when the text parses for the filter's kind: a
        /// range for ID-range filters, a single ID for frame filters. The number base follows the
        /// application's hexadecimal display option. Filters with no event, or an event of neither
        /// kind, always fail.
        /// </summary>
        private void mInPlaceEditCANID_Validating(object sender, CancelEventArgs e)
        {
            mCurrentValidationError = "";
            e.Cancel = true;
            TextEdit textEdit = sender as TextEdit;
            IConfiguredFrameFilter filter = GetSelectedItem(mGridViewFrames.FocusedRowHandle);
            if (textEdit != null
                && filter != null
                && filter.ConfigEvent != null)
            {
                IConfiguredEvent  configEvent = filter.ConfigEvent;
                if (configEvent is IConfiguredCANIDRange)
                {
                    uint minID;
                    uint maxID;
                    bool valid = Utils.GetValidIdRangeFromHexDecText(textEdit.Text,
                            mComponent.ApplicationInterface.Application.Options.HexadecimalNumberDisplay,
                            out minID,
                            out maxID);
                    if (valid)
                    {
                        e.Cancel = false;
                    }
                }
                else if (configEvent is IConfiguredCANFrame)
                {
                    uint canID;
                    if (Utils.GetValidIdFromHexDecText(textEdit.Text,
                        mComponent.ApplicationInterface.Application.Options.HexadecimalNumberDisplay,
                        out canID))
                    {
                        e.Cancel = false;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the range message for ID-range filters and the plain ID message otherwise, and
        /// asks the grid to display it.
        /// </summary>
        private void mGridViewFrames_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            string errorText = TextResources.TEXT_MSG_INVALID_ID;
            IConfiguredFrameFilter filter = GetSelectedItem(mGridViewFrames.FocusedRowHandle);
            if (filter != null
                && filter.ConfigEvent != null
                && filter.ConfigEvent is IConfiguredCANIDRange)
            {
                errorText = TextResources.TEXT_MSG_INVALID_ID_RANGE;
            }
            e.ErrorText = errorText;
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.DisplayError;
        }

        /// <summary>
        /// Posting pushes the check box value into the row right away instead of waiting for the
        /// editor to close.
        /// </summary>
        private void mInPlaceEditEnabled_CheckedChanged(object sender, EventArgs e)
        {
            mGridViewFrames.PostEditor();
        }

        /// <summary>
        /// This check editor belongs to the property grid; both views are posted so whichever has
        /// an open editor commits it.
        /// </summary>
        private void mInPlaceEditEnabledProperty_CheckedChanged(object sender, EventArgs e)
        {
            mGridViewFrames.PostEditor();
            mGridViewFrameProperties.PostEditor();
        }
    
        private void mInPlaceEnabledCBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            mGridViewFrameProperties.PostEditor();
        }
    
        private void mInPlaceEditDataFieldCBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            mGridViewFrameProperties.PostEditor();
        }
    
        /// <summary>
        /// The channel combo is used both in the frame grid column and for the channel property, so
        /// both views are posted.
        /// </summary>
        private void mInPlaceEditChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            mGridViewFrames.PostEditor();
            mGridViewFrameProperties.PostEditor();
        }
    
        private void mInPlaceEditMessageFlags_SelectedIndexChanged(object sender, EventArgs e)
        {
            mGridViewFrameProperties.PostEditor();
        }
    
        /// <summary>
        /// Commits the ID text once the editor loses focus, after Validating has accepted it.
        /// </summary>
        private void mInPlaceEditCANID_Leave(object sender, EventArgs e)
        {
            mGridViewFrames.PostEditor();
        }
        
        /// <summary>
        /// Commits and closes any open editor in both grids, so values being typed reach the model
        /// before a caller reads it.
        /// </summary>
        public void PostEditors()
        {
            mGridViewFrames.PostEditor();
            mGridViewFrames.CloseEditor();
            mGridViewFrameProperties.PostEditor();
            mGridViewFrameProperties.CloseEditor();
        }
    
        private void mGridControlFrames_DragOver(object sender, DragEventArgs e)
        {
            if (!mIsDragOver)
	        {
                mIsDragOver = true;
                // IsValidDropData also fills the exchange client's dropped symbols, which DragDrop
                // later reads.
                System.Windows.Forms.DataObject dat = (DataObject)e.Data;
                e.Effect = IsValidDropData(dat) ? DragDropEffects.Copy : DragDropEffects.None; 
            }
        }
    
        private void mGridControlFrames_DragLeave(object sender, EventArgs e)
        {
            mIsDragOver = false;
        }
    
        private void mGridControlFrames_DragDrop(object sender, DragEventArgs e)
        {
            mIsDragOver = false;
            // Uses the symbols gathered during DragOver rather than parsing the drop data again,
            // creating a database filter for each.
            foreach (FrameDataExchangeInfo frame in mDataExchangeClient.DropedSymbols)
            {
                mComponent.Model.CreateDatabaseFrameFilter(frame.Item);
            }
        }
        
        // returns true, if the format is none or LIST and dropped symbols were found
        private bool IsValidDropData(System.Windows.Forms.IDataObject data)
        {
            int transferFormat = JaldaNex.DataExchange.DragAndDrop.ExtractTransferFormat(data);
            if (transferFormat == 0 || transferFormat == TransferFormat.LIST)
            {
                // Drop fills mDataExchangeClient.DropedSymbols as a side effect; an empty result
                // rejects the drop.
                JaldaNex.DataExchange.DragAndDrop.Drop(data, mDataExchangeClient);
                if (mDataExchangeClient.DropedSymbols.Count == 0)
                {
                    return false;
                }
                return true;
            }
            return false;
        }
    
        private void mGridControlFrames_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts only when the left button is held after a press, the pointer leaves
            // the system drag rectangle centered on the press point, and the press was on a row
            // cell. With a 4 by 4 drag size and a press at (100, 50), the rectangle spans x 98 to
            // 101 and y 48 to 51, so moving to (103, 50) starts the drag.
            if (mDragHitInfo != null && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                Point p = mDragHitInfo.HitPoint;
                Rectangle dragRect = new Rectangle(new Point(p.X - SystemInformation.DragSize.Width / 2,
                    mDragHitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);
    
                if (!dragRect.Contains(e.Location) && mDragHitInfo.InRowCell)
                {
                    // Cleared so that if the drag re-enters this grid, DragOver evaluates the data
                    // again.
                    mIsDragOver = false;
                    List<IConfiguredFilter> filters = Utils.GetSelectedOrFocusedGridRowItems(mGridViewFrames);
                    DataExchangeServer.DragFrameData(filters, mComponent);
                }
            }
        }

        private void mGridControlFrames_MouseDown(object sender, MouseEventArgs e)
        {
            mDragHitInfo = mGridViewFrames.CalcHitInfo(e.Location);
        }
    
        /// <summary>
        /// Check box columns open their editor on mouse down, so a single click toggles them; all
        /// other columns go back to mouse up, the designer's setting.
        /// </summary>
        private void mGridViewFrames_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            if (e.FocusedColumn == null)
            {
                return;
            }
            if (e.FocusedColumn.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)
            {
                mGridViewFrames.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            }
            else
            {
                mGridViewFrames.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            }
        }
    
        private IFilterProperty GetPropertyByRowHandle(int rowHandle)
        {
            // The grid gives group rows negative handles, so these return null. The only caller
            // passes the focused row handle.
            if (rowHandle < 0)
            {
                return null;
            }
            int ds_rowHandle = mGridViewFrameProperties.GetDataSourceRowIndex(rowHandle);
            if (ds_rowHandle >= 0)
            {
                return mBindingSourceFrameProperties[mGridViewFrameProperties.GetDataSourceRowIndex(mGridViewFrameProperties.FocusedRowHandle)] as IFilterProperty;
            }
            return null;
        }
    
        private void mGridViewFrameProperties_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            IFilterProperty property = GetPropertyByRowHandle(mGridViewFrameProperties.FocusedRowHandle);
            if (property != null)
            {
                // Read-only property rows make the value column unfocusable, so keyboard
                // navigation skips that cell.
                colValue.OptionsColumn.AllowFocus = !property.ReadOnly;
            }
        }
    
        private void mGridControlFrames_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete asks for confirmation and then deletes, moving focus to a nearby row. Ctrl+C
            // and Ctrl+V copy and paste, and SuppressKeyPress keeps the key from reaching the
            // grid.
            if (e.KeyCode == Keys.Delete)
            {
                if (!Utils.GetUserConfimationForDeletion(this))
                {
                    return;
                }
                DeleteSelectedFilters();
            }
            else
            {
                if (e.Control)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.C:
                            mFilter2Copy = GetSelectedItems();
                            e.SuppressKeyPress = true;
                            break;
    
                        case Keys.V:
                            mComponent.Model.CreateClonedFilters(mFilter2Copy);
                            e.SuppressKeyPress = true;
                            break;
                    }
                }
            }
        }
    
        private void SetFilterEnabled(bool enabled, List<IConfiguredFilter> filters)
        {
            // OfType skips any filter in the list that is not a frame filter.
            foreach (IConfiguredFrameFilter filter in filters.OfType<IConfiguredFrameFilter>())
            {
                filter.Enabled = enabled;
            }
        }
    
        /// <summary>
        /// Mouse presses and releases go to the multi-select service so it can handle multi-row
        /// edits.
        /// </summary>
        private void mGridViewFrames_MouseDown(object sender, MouseEventArgs e)
        {
            mMultiSelectEditService.MouseDown(e);
        }
    
        private void mGridViewFrames_MouseUp(object sender, MouseEventArgs e)
        {
            mMultiSelectEditService.MouseUp(e);
        }
    }
}
