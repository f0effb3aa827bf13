/*
 * Implements a Windows Forms control that lists a filter block's node filters in one grid and
 * shows the properties of the single selected filter in a second, grouped grid. The constructor
 * only builds the controls. InitializeView must run next: it binds the nodes grid to the model's
 * filter list, tags and configures the columns, subscribes to model events and builds the menu
 * commands that GetCommands hands out. Each model event refreshes the grid and then calls
 * UpdatePropertiesViewSelectedItem, which overwrites the fixed set of property rows in place. The
 * combo box editors for channel, address and disp are refilled just before a cell is edited.
 * Validating handlers pass their error text to the shared InvalidValueException handler through
 * mCurrentValidationError. Dropped node symbols and Ctrl+C/Ctrl+V copies become new filters
 * through the model.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using JaldaNex.DataExchange;
using Vector.UI;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using Vector.Common.DevExpress;
using JaldaNex.J1587.FilterBlock.Controls;

namespace JaldaNex.J1587.FilterBlock
{
    /// <summary>
    /// Serves as a filter tab view through IFilterControlView and as the target of the column
    /// configuration dialog through IConfigurableColumnView; most handlers use mComponent and
    /// mConfig, so InitializeView must have run before the control receives input.
    /// </summary>
    internal class NodeFilterControl : UserControl, IFilterControlView, IConfigurableColumnView
    {
        /// <summary>
        /// Owning component, set in InitializeView; its Model holds the NodeFilters list that the
        /// nodes grid is bound to.
        /// </summary>
        private FilterBlockComponent mComponent;
        private TabPage mParentControl;
        /// <summary>
        /// Node control settings taken from the component configuration; it holds the group index
        /// and the per-column visibility entries that are read and written here.
        /// </summary>
        private NodeControlConfiguration mConfig;
        /// <summary>
        /// Grid hit information captured on mouse down; MouseMove uses its hit point as the centre
        /// of the drag threshold rectangle.
        /// </summary>
        private GridHitInfo mDragHitInfo;
        /// <summary>
        /// Set by the first DragOver of a drag so that later DragOver events skip parsing the data
        /// again; reset by DragLeave, DragDrop and the drag start in MouseMove.
        /// </summary>
        private bool mIsDragOver = false;
        private CmdGeneralAction mCmdEnableAll;
        private CmdGeneralAction mCmdDisableAll;
        private CmdGeneralAction mCmdAddRawNodeFilter;
        private CmdAddNodeFilter mCmdAddFromDatabase;
        private CmdGeneralAction mCmdDeleteAll;
        private CmdGeneralAction mCmdDeleteSelected;
        private CmdSetViewGroup mCmdGroupNone;
        private CmdSetViewGroup mCmdGroupChannel;
        private CmdGeneralAction mCmdColumnConfig;
        /// <summary>
        /// Filters captured by Ctrl+C and cloned by Ctrl+V; cleared whenever any filter is removed,
        /// so a paste after a removal clones nothing.
        /// </summary>
        private List<IConfiguredFilter> mFilter2Copy = new List<IConfiguredFilter>();
        /// <summary>
        /// Created for node symbols in InitializeView; IsValidDropData fills its DropedSymbols
        /// during DragOver and DragDrop reads them afterwards.
        /// </summary>
        private DataExchangeClient mDataExchangeClient;
        // helper class to support XtraGrid multi-editing cells
        private Vector.Common.DevExpress.XtraGridMultiSelectEditService multiSelectHelper;
        /// <summary>
        /// Separate keyboard navigation helpers are kept for the nodes grid and the properties
        /// grid.
        /// </summary>
        private XtraGridKeyboardNavigationService keyboardNavigationNodesHelper;
        private XtraGridKeyboardNavigationService keyboardNavigationNodesPropertiesHelper;
        // data source of the node properties
        private NodePropertyDescriptorList mPropertyDescriptor;
        /// <summary>
        /// Error text handed from a Validating handler to mGridViewNodes_InvalidValueException,
        /// which shows it once and then sets it to null.
        /// </summary>
        private string mCurrentValidationError = "";

        /// <summary>
        /// Supplies the per-cell tooltips of the nodes grid through
        /// mToolTipController_GetActiveObjectInfo.
        /// </summary>
        DevExpress.Utils.ToolTipController mToolTipController = new DevExpress.Utils.ToolTipController();

        /// <summary>
        /// Container of the non-visual components, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource mBindingSourceNodes;
        private System.Windows.Forms.ContextMenuStrip mContextMenuStrip;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private GridControl mGridControlNodes;
        private GridView mGridViewNodes;
        private GridColumn colEnabled;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit mInPlaceEditEnabled;
        private GridColumn colName;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditDirection;
        private GridColumn colChannel;
        private GridControl mGridControlNodeProperties;
        private GridView mGridViewNodeProperties;
        private GridColumn colGroup;
        private GridColumn colName1;
        private GridColumn colValue;
        /// <summary>
        /// Rows of the properties grid; it is filled once in the constructor and afterwards only
        /// overwritten by index, so its row count never changes.
        /// </summary>
        private System.Windows.Forms.BindingSource mBindingSourceNodeProperties;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditChannel;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditEnabledCBox;
        private GridColumn colSrc;
        private SelectedItemInfoControl mSelectedFilterName;
        private GridColumn colDatabase;
        private GridColumn colSrcDisp;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditNameField;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditDisp;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditAddress;

        #region [-   Init   -]

        /// <summary>
        /// constructor
        /// </summary>
        public NodeFilterControl()
        {
            // The binding source must exist before the placeholder properties can be added below.
            InitializeComponent();
            // create and init data source for the node properties
            mPropertyDescriptor = new NodePropertyDescriptorList();
            // One placeholder row per descriptor property; UpdatePropertiesView later assigns each
            // filter's properties to these same indexes, so a filter's property list is expected
            // to fit into this many rows.
            foreach (IFilterProperty p in mPropertyDescriptor.Properties)
                mBindingSourceNodeProperties.Add(p);
        }


        /// <summary>
        /// initializes the view according to the current configuration
        /// </summary>
        /// <param name="component">the filter block component</param>
        /// <param name="parentControl">parent tab page control</param>
        public void InitializeView(FilterBlockComponent component, TabPage parentControl)
        {
            mComponent = component;
            mParentControl = parentControl;

            // Accepts only node symbols when drag data is parsed into this client.
            mDataExchangeClient = new DataExchangeClient(JaldaNex.SymbolItemType.Node);

            // A configuration change refreshes the rows, the properties view and the address list,
            // which depends on the hexadecimal display option.
            mComponent.OnConfigurationChanged += new EventHandler(mComponent_OnConfigurationChanged);
            // The rest of the method relies on this cast yielding a NodeControlConfiguration,
            // since mConfig is dereferenced right below.
            mConfig = mComponent.ComponentConfiguration.GetControlConfiguration(ControlType.NodeControl) as NodeControlConfiguration;

            // bind the grid columns to the column configuration
            GridColumn view;
            // For every known column, the grid column with the same name gets its type in Tag;
            // AdjustColumnSelection, the ShowingEditor and RowCellStyle handlers and
            // CustomRowCellEditForEditing all read this Tag back as FilterColType.
            foreach (ColumnInfo ci in NodeColumnInfoMap.Instance())
            {
                view = mGridViewNodes.Columns.ColumnByName(ci.ColName);
                view.Tag = ci.Type;
                view.Caption = ci.Title;
                view.ToolTip = ci.Description;

                // Adds a configuration entry with the map's default visibility for each column
                // that has none yet, so every known column has an entry afterwards.
                IConfiguredColumn column = mConfig.ColumnConfig.Find(delegate (IConfiguredColumn icc) { return (icc.Type == ci.Type); });
                if (column == null)
                {
                    mConfig.ColumnConfig.Add(new ConfiguredColumn(ci.Type, ci.Visible));
                }
            }

            // The editor item lists and the saved grouping are set up before the grid gets its
            // data source.
            InitInPlaceEditors();
            SetGroupIndex(mConfig.GroupIndex);

            // link the grids to the model data sources
            mGridControlNodes.DataSource = mComponent.Model.NodeFilters;
            mComponent.Model.NodeFilters.OnFilterPropertyChanged += new GenericFilterList<IConfiguredNodeFilter>.FilterPropertyChangedHandler(NodeFilters_OnFilterPropertyChanged);
            mComponent.Model.NodeFilters.OnFilterAdded += new GenericFilterList<IConfiguredNodeFilter>.FilterAddedHandler(NodeFilters_OnFilterAdded);
            mComponent.Model.NodeFilters.OnFilterRemoved += new GenericFilterList<IConfiguredNodeFilter>.FilterRemovedHandler(NodeFilters_OnFilterRemoved);

            // create commands
            mCmdAddFromDatabase = new CmdAddNodeFilter(new Action<Object>(delegate(Object param)
            {
                // With a focused row the new filter goes right after it in model order, because
                // the row handle is mapped to its data source index first; for example, a focused
                // row at list index 2 inserts the filter at index 3. With no focused row it is
                // appended.
                CmdAddNodeFilter.ActionParams ap = (CmdAddNodeFilter.ActionParams)param;
                if (mGridViewNodes.FocusedRowHandle != GridControl.InvalidRowHandle)
                    mComponent.Model.InsertNodeFilter(ap.nodeName, ap.dbName, ap.nwName, mGridViewNodes.GetDataSourceRowIndex(mGridViewNodes.FocusedRowHandle) + 1);
                else
                    mComponent.Model.CreateNodeFilter(ap.nodeName, ap.dbName, ap.nwName);

            }), mComponent);

            // Opens the raw filter dialog and, on OK, places the filter by the same rule as the
            // database command: after the focused row, or at the end.
            mCmdAddRawNodeFilter = new CmdGeneralAction(TextResources.CMD_ADD_NODE_FILTER, new Action<Object>(delegate(Object param)
            {
                AddRawNodeFilterWindow dialog = new AddRawNodeFilterWindow(mComponent);
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if(mGridViewNodes.FocusedRowHandle != GridControl.InvalidRowHandle)
                        mComponent.Model.InsertRawNodeFilter(dialog.Addr, dialog.Channel, mGridViewNodes.GetDataSourceRowIndex(mGridViewNodes.FocusedRowHandle) + 1);
                    else
                        mComponent.Model.CreateRawNodeFilter(dialog.Addr, dialog.Channel);
                }
            }));

            // Asks for confirmation, then passes a new list of every filter to the model's delete.
            mCmdDeleteAll = new CmdGeneralAction(TextResources.CMD_REMOVE_ALL, new Action<Object>(delegate(Object param)
            {
                if (Utils.GetUserConfirmationForDeletion(this))
                    mComponent.Model.DeleteFilters(GetItems(), true);
            }));

            // Asks for confirmation, then deletes the selection and moves the focus as
            // mGridViewNodes_DeleteSelectedFilters does.
            mCmdDeleteSelected = new CmdGeneralAction(TextResources.CMD_REMOVE_SELECTED, new Action<Object>(delegate (Object param)
            {
                if (Utils.GetUserConfirmationForDeletion(this))
                    mGridViewNodes_DeleteSelectedFilters();
            }));


            // Group index 0 means no grouping and 1 means grouping by channel; both commands share
            // CommandHandlerSetGroup and start from the saved index.
            mCmdGroupNone = new CmdSetViewGroup(new Action<object>(CommandHandlerSetGroup), mConfig.GroupIndex, 0, TextResources.CMD_GROUP_NONE);
            mCmdGroupChannel = new CmdSetViewGroup(new Action<object>(CommandHandlerSetGroup), mConfig.GroupIndex, 1, TextResources.CMD_GROUP_CHANNEL);

            // Sets Enabled on each filter of the model in turn.
            mCmdEnableAll = new CmdGeneralAction(TextResources.CMD_ENABLE_ALL, new Action<Object>(delegate(Object param)
            {
                foreach (IConfiguredNodeFilter filter in mComponent.Model.NodeFilters)
                    filter.Enabled = true;
            }));

            mCmdDisableAll = new CmdGeneralAction(TextResources.CMD_DISABLE_ALL, new Action<Object>(delegate(Object param)
            {
                foreach (IConfiguredNodeFilter filter in mComponent.Model.NodeFilters)
                    filter.Enabled = false;
            }));

            // On OK the column visibility is reapplied from the edited configuration and the model
            // is marked dirty so that the change is kept.
            mCmdColumnConfig = new CmdGeneralAction(TextResources.CMD_COLUMN_CONFIG, new Action<Object>(delegate(Object param)
            {
                ColumnConfigurationWindow dialog = new ColumnConfigurationWindow(mComponent, this);
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    AdjustColumnSelection();
                    mComponent.Model.SetDataDirty();
                }
            }));

            mGridControlNodes.ToolTipController = mToolTipController;
            // Tooltip content is computed on demand for the cell under the mouse.
            mToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(mToolTipController_GetActiveObjectInfo);

            // create helper class to support XtraGrid multi-editing cells
            multiSelectHelper = new Vector.Common.DevExpress.XtraGridMultiSelectEditService(mGridViewNodes, new GridColumn[] { colEnabled, colSrc });
            // create helper class to support XtraGrid navigation
            keyboardNavigationNodesHelper = new XtraGridKeyboardNavigationService(mGridViewNodes);
            keyboardNavigationNodesPropertiesHelper = new XtraGridKeyboardNavigationService(mGridViewNodeProperties);

            // Applies the saved column visibility once at start.
            AdjustColumnSelection();
        }
        #endregion


        /// <summary>
        /// Receives the group index (0 or 1) from a group command; SetGroupIndex runs only when the
        /// value changes, but both commands always get the current index so that their state stays
        /// in step.
        /// </summary>
        private void CommandHandlerSetGroup(Object param)
        {
            int val = (int)param;
            if (mConfig.GroupIndex != val)
                SetGroupIndex(val);

            mCmdGroupNone.CurrentGroupIndex = mConfig.GroupIndex;
            mCmdGroupChannel.CurrentGroupIndex = mConfig.GroupIndex;
        }


        #region [-   Event Handlers  from Model  -]

        /// <summary>
        /// Clears the copy buffer so that removed filters cannot be pasted, then refreshes the rows
        /// and the properties view.
        /// </summary>
        private void NodeFilters_OnFilterRemoved(object sender, IConfiguredNodeFilter data)
        {
            mFilter2Copy.Clear();
            mGridControlNodes.RefreshDataSource();
            UpdatePropertiesViewSelectedItem();
        }


        /// <summary>
        /// The refresh comes first so that the new filter has a row handle; the row is then
        /// scrolled into view, made the only selected row and focused, which also points the
        /// properties view at it.
        /// </summary>
        private void NodeFilters_OnFilterAdded(object sender, IConfiguredNodeFilter data)
        {
            mGridControlNodes.RefreshDataSource();
            int index = mComponent.Model.NodeFilters.IndexOf(data);
            mGridViewNodes.MakeRowVisible(mGridViewNodes.GetRowHandle(index), false);

            mGridViewNodes.ClearSelection();
            mGridViewNodes.SelectRow(mGridViewNodes.GetRowHandle(index));
            mGridViewNodes.FocusedRowHandle = mGridViewNodes.GetRowHandle(index);

            UpdatePropertiesViewSelectedItem();
        }


        /// <summary>
        /// An index of -1 means the filter is not in the list, and the event is ignored; otherwise
        /// only that row is redrawn, column focusability is recomputed and the properties view is
        /// updated.
        /// </summary>
        private void NodeFilters_OnFilterPropertyChanged(object sender, IConfiguredNodeFilter data)
        {
            int index = mComponent.Model.NodeFilters.IndexOf(data);
            if (index != -1)
            {
                mGridViewNodes.RefreshRow(mGridViewNodes.GetRowHandle(index));
                Utils.SetFocusableColumns(mGridViewNodes);
                UpdatePropertiesViewSelectedItem();
            }
        }
        #endregion


        #region [-   Component Events   -]

        /// <summary>
        /// RefreshData redraws the rows with the new configuration, and the address list is rebuilt
        /// because the hexadecimal display option may have changed.
        /// </summary>
        private void mComponent_OnConfigurationChanged(object sender, EventArgs e)
        {
            mGridViewNodes.RefreshData();
            UpdatePropertiesViewSelectedItem();
            InitInPlaceEditAddress();
        }
        #endregion


        #region [-   InPlaceEdits   -]

        /// <summary>
        /// Fills the fixed direction choices and the Yes/No choices used for the Enabled property
        /// in the properties grid, then builds the address list.
        /// </summary>
        private void InitInPlaceEditors()
        {
            mInPlaceEditDirection.Items.AddRange(new string[] { "Tx", 
                                                                "Rx", 
                                                                "Tx/Rx" });

            mInPlaceEditEnabledCBox.Items.AddRange(new string[] { TextResources.TEXT_YES,
                                                                  TextResources.TEXT_NO });


            InitInPlaceEditAddress();
        }


        /// <summary>
        /// Rebuilds the channel list from the focused filter and leaves the old items in place when
        /// no filter row is focused.
        /// </summary>
        private void InitInPlaceEditorChannel()
        {
            IConfiguredNodeFilter nodeFilter = GetSelectedItem(mGridViewNodes.FocusedRowHandle);
            if (nodeFilter == null)
                return;

            mInPlaceEditChannel.BeginUpdate();
            mInPlaceEditChannel.Items.Clear();

            // With no valid channels, a wildcard filter lists channels 1 to GetConfiguredChannels
            // and any other filter lists only its own channel; for example, a wildcard filter with
            // 2 configured channels gives "J1708 1", "J1708 2", "J1708 all". Both branches end
            // with the "all" entry.
            List<UInt16> channels = nodeFilter.ValidChannels();
            if (channels.Count <= 0)
            {
                if (nodeFilter.Channel == ApplicationChannel.CHANNEL_WILDCARD)
                {
                    for (int i = 1; i <= mComponent.GetConfiguredChannels(); i++)
                        mInPlaceEditChannel.Items.Add("J1708 " + i.ToString());
                }
                else
                    mInPlaceEditChannel.Items.Add("J1708 " + nodeFilter.Channel);

                mInPlaceEditChannel.Items.Add("J1708 " + "all");
            }
            else
            {
                // Valid channels are listed in ascending order; for example, {3, 1} gives "J1708
                // 1", "J1708 3", "J1708 all".
                channels.Sort();
                foreach (UInt16 channel in channels)
                {
                    uint ch = channel;
                    mInPlaceEditChannel.Items.Add("J1708 " + ch);
                }
                mInPlaceEditChannel.Items.Add("J1708 " + "all");
            }
            mInPlaceEditChannel.EndUpdate();
        }


        /// <summary>
        /// Lists all 256 addresses in the current number format: hexadecimal is uppercase with an
        /// "h" suffix and no padding (10 gives "Ah", 255 gives "FFh"), and decimal gives "10".
        /// </summary>
        private void InitInPlaceEditAddress()
        {
            bool hexDisplay = mComponent.ApplicationInterface.Application.Options.HexadecimalNumberDisplay; 

            mInPlaceEditAddress.BeginUpdate();
            mInPlaceEditAddress.Items.Clear();
            for (int i = 0; i <= 0xFF; i++)
                mInPlaceEditAddress.Items.Add(i.ToString(hexDisplay ? "X" : "d", FilterBlockComponent.Culture) + (hexDisplay ? "h" : string.Empty));
            mInPlaceEditAddress.EndUpdate();
        }


        /// <summary>
        /// Expects a focused filter row in the nodes grid, because the channel is read from it
        /// without a null check. The list starts with "*" and then holds a display name for each
        /// byte value for which the dictionary has one on that channel.
        /// </summary>
        private void InitInPlaceEditDisp()
        {
            IConfiguredNodeFilter node = GetSelectedItem(mGridViewNodes.FocusedRowHandle);
            int channel = node.Channel;

            mInPlaceEditDisp.BeginUpdate();
            mInPlaceEditDisp.Items.Clear();
            mInPlaceEditDisp.Items.Add("*");

            String disp;
            for (int i = 0; i <= 0xFF; i++)
            {
                if (mComponent.J1708Dictionary.GetDisplayFullName(channel, (byte)i, out disp))
                    mInPlaceEditDisp.Items.Add(disp);
            }
            mInPlaceEditDisp.EndUpdate();
        }
        #endregion


        #region [-   IFilterControlView   -]

        /// <summary>
        /// Returns a new list holding every filter in model order, so the caller's list is
        /// independent of the model's list.
        /// </summary>
        public List<IConfiguredFilter> GetItems()
        {
            List<IConfiguredFilter> retItems = new List<IConfiguredFilter>();
            foreach (IConfiguredNodeFilter node in mComponent.Model.NodeFilters)
                retItems.Add(node);
            return retItems;
        }


        public List<IConfiguredFilter> GetSelectedItems()
        {
            return Utils.GetSelectedGridRowItems(mGridViewNodes);
        }

        /// <summary>
        /// Ends any open edit in the properties grid before its rows are switched to the new
        /// selection.
        /// </summary>
        private void mGridViewNodes_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            mGridViewNodeProperties.CloseEditor();
            UpdatePropertiesViewSelectedItem();
        }


        /// <summary>
        /// Index 1 groups the rows by channel; any other value removes all grouping. All group
        /// indexes are cleared first so that only the channel column can be grouped, and the value
        /// is stored in the configuration.
        /// </summary>
        public void SetGroupIndex(int index)
        {
            if (index == 1)
            {
                foreach (GridColumn col in mGridViewNodes.Columns)
                    col.GroupIndex = -1;
                colChannel.GroupIndex = 0;
            }
            else
            {
                foreach (GridColumn col in mGridViewNodes.Columns)
                    col.GroupIndex = -1;
            }

            mConfig.GroupIndex = index;
            mGridViewNodes.ExpandAllGroups();
        }


        public int GetGroupIndex()
        {
            return mConfig.GroupIndex;
        }


        /// <summary>
        /// Takes any row handle; group rows and invalid handles yield null through the as-cast,
        /// which the drawing and styling handlers rely on.
        /// </summary>
        private IConfiguredNodeFilter GetSelectedItem(int focusedRowHandle)
        {
            return mGridViewNodes.GetRow(focusedRowHandle) as IConfiguredNodeFilter;
        }


        /// <summary>
        /// PostEditor first commits any pending property value to the filter currently shown.
        /// Exactly one selected filter shows its properties; zero or several selected filters show
        /// the placeholders.
        /// </summary>
        private void UpdatePropertiesViewSelectedItem()
        {
            mGridViewNodeProperties.PostEditor();
            List<IConfiguredFilter> selItems = GetSelectedItems();
            if (selItems.Count == 1)
                UpdatePropertiesView((IConfiguredNodeFilter)selItems[0]);
            else
                UpdatePropertiesView(null);
        }


        /// <summary>
        /// Rows are replaced by index rather than rebuilt, so the grid keeps its rows, grouping and
        /// sort order; "-" marks the case with no single selection.
        /// </summary>
        private void UpdatePropertiesView(IConfiguredNodeFilter item)
        {
            int index = 0;
            if (item != null)
            {
                mSelectedFilterName.DisplayText = item.Name;

                foreach(IFilterProperty p in item.GetProperties())
                    mBindingSourceNodeProperties[index++] = p;
            }
            else
            {
                mSelectedFilterName.DisplayText = "-";
                foreach (IFilterProperty p in mPropertyDescriptor.Properties)
                    mBindingSourceNodeProperties[index++] = p;
            }
        }


        #region Properties

        public ControlType Type
        {
            get { return ControlType.NodeControl; }
        }


        public string DisplayText
        {
            get { return TextResources.TEXT_NODE_FILTER; }
        }


        public int ImageIndex
        {
            get { return 1; }
        }


        public Control ParentControl
        {
            get { return mParentControl; }
        }
        #endregion


        /// <summary>
        /// Enabled states are recomputed on every call, so they match the filters and selection at
        /// the moment the menu is built; the add commands keep their own state. Only the "Edit" and
        /// "View" groups receive commands; any other group gets none and returns false.
        /// </summary>
        public bool GetCommands(List<IMenuCommand> commands, string menuGroup)
        {
            bool rowsAvailable = mComponent.Model.NodeFilters.Count > 0;
            bool selectionAvailable = GetSelectedItems().Count > 0;

            mCmdEnableAll.Enabled = rowsAvailable;
            mCmdDisableAll.Enabled = rowsAvailable;
            mCmdDeleteAll.Enabled = rowsAvailable;
            mCmdDeleteSelected.Enabled = selectionAvailable;

            if (menuGroup == "Edit")
            {
                commands.Add(mCmdAddFromDatabase);
                commands.Add(mCmdAddRawNodeFilter);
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
	    /// Groups the enabled filters by channel in ascending key order. For example, enabled
	    /// filters A and B on channel 1 and a raw filter on channel 2 with address text 10 give
	    /// "J17081 (A, B); J17082 (addr=10)". A wildcard group is written "J1708 (", and with no
	    /// enabled filter the result is empty.
	    /// </summary>
	    public string GetOverviewText()
	    {
            StringBuilder sb = new StringBuilder();
            SortedDictionary<int, List<IConfiguredNodeFilter>> enabledMap = new SortedDictionary<int, List<IConfiguredNodeFilter>>();
            foreach (IConfiguredNodeFilter filter in mComponent.Model.NodeFilters)
            {
                if (filter.Enabled)
                {
                    if (!enabledMap.ContainsKey(filter.Channel))
                    {
                        List<IConfiguredNodeFilter> list = new List<IConfiguredNodeFilter>();
                        enabledMap.Add(filter.Channel, list);
                    }
                    enabledMap[filter.Channel].Add(filter);
                }
            }

            foreach (KeyValuePair<int, List<IConfiguredNodeFilter>> kvp in enabledMap)
            {
				if(kvp.Key == ApplicationChannel.CHANNEL_WILDCARD)
					sb.Append("J1708 (");
				else
					sb.Append("J1708" + kvp.Key + " (");

                foreach (IConfiguredNodeFilter enabled in kvp.Value)
                {
                    if (enabled.HasDBConnection)
                        sb.Append(enabled.Name);
                    else
                        sb.Append("addr=" + enabled.SrcAddrText);

                    sb.Append(", ");
                }
                // Removes the trailing ", " of the last filter in the group; a group always has at
                // least one filter, so there is always one to cut.
                if (sb.Length > 0)
                    sb.Length -= 2;
                sb.Append("); ");
            }
            // Removes the final "; " so that the text ends with ")".
            if (sb.Length > 0)
                sb.Length -= 2;

            return sb.ToString();
	    }
        #endregion


        #region [-   IConfigurableColumnView   -]

        /// <summary>
        /// Returns the live configuration list, so edits made by the column dialog act on mConfig
        /// directly.
        /// </summary>
        public List<IConfiguredColumn> GetColumns()
        {
            return mConfig.ColumnConfig;
        }


        public ColumnInfoMap GetColumnInfoMap()
        {
            return NodeColumnInfoMap.Instance();
        }


        /// <summary>
        /// Shows each column whose entry is visible or missing and hides the others. Every grid
        /// column must carry the Tag set in InitializeView, since the Tag is cast for both the
        /// lookup and the ordering.
        /// </summary>
        private void AdjustColumnSelection()
        {
            List<IConfiguredColumn> columnConfig = GetColumns();
            IConfiguredColumn config;
            foreach(GridColumn col in mGridViewNodes.Columns)
            {
                config = columnConfig.Find(delegate(IConfiguredColumn param) { return (param.Type == (FilterColType)col.Tag); });
                if (config == null || config.Visible)
                {
                    if (col.Visible == false)
                    {
                        // A column being shown goes right after the nearest column with a lower
                        // type value that is visible, or to position 0 if there is none; for
                        // example, type 4 with type 3 hidden and type 2 visible at index 1 ends up
                        // at index 2. The loop stops before type 0.
                        int visIndex = 0;
                        for (int i = (int)col.Tag - 1; i > 0; i--)
                        {
                            GridColumn tempCol = null;
                            foreach (GridColumn iter_gc in mGridViewNodes.Columns)
                            {
                                if ((int)iter_gc.Tag == i)
                                {
                                    tempCol = iter_gc;
                                    break;
                                }
                            }
                            if (tempCol != null && tempCol.Visible)
                            {
                                visIndex = tempCol.VisibleIndex + 1;
                                break;
                            }
                        }

                        col.VisibleIndex = visIndex;
                        col.Visible = true;        
                    }
                }
                else if (col.Visible)
                    col.Visible = false;
            }
        }
        #endregion


        #region [-   Drag and Drop   -]

        /// <summary>
        /// Only the first DragOver of a drag parses the data; that parse also fills
        /// mDataExchangeClient, which DragDrop relies on.
        /// </summary>
        private void mGridControlNodes_DragOver(object sender, DragEventArgs e)
        {
            if (mIsDragOver)
                return;

            mIsDragOver = true;
            IDataObject d = (DataObject)e.Data;

            e.Effect = IsValidDropData(d) ? DragDropEffects.Copy : DragDropEffects.None;
        }


        private void mGridControlNodes_DragLeave(object sender, EventArgs e)
        {
            mIsDragOver = false;	
        }


        /// <summary>
        /// Each dropped node symbol is appended as a new database filter; dropped items of other
        /// types are ignored.
        /// </summary>
        private void mGridControlNodes_DragDrop(object sender, DragEventArgs e)
        {
            mIsDragOver = false;

            foreach (DataExchangeInfo desc in mDataExchangeClient.DropedSymbols)
            {
                if (desc.Item.ItemType == JaldaNex.SymbolItemType.Node)
					mComponent.Model.CreateNodeFilter(desc.Item.NodeName, desc.Item.DatabaseName, desc.Item.NetworkName);
            }
        }


        /// <summary>
        /// Accepts the two transfer formats checked here, and only if parsing yields at least one
        /// symbol; the parsed symbols stay in the client for DragDrop.
        /// </summary>
        private bool IsValidDropData(IDataObject data)
        {
            int format = DragAndDrop.ExtractTransferFormat(data);
            if (format == 2 || format == TransferFormat.LIST)
            {
                DragAndDrop.Drop(data, mDataExchangeClient);
                if (mDataExchangeClient.DropedSymbols.Count == 0)
                    return false;

                return true;
            }

            return false;
        }


        /// <summary>
        /// The threshold rectangle has the system drag size and is centred on the press point; for
        /// example, a 4x4 drag size and a press at (100,50) give a rectangle from (98,48). Leaving
        /// it after pressing on a row cell resets mIsDragOver.
        /// </summary>
        private void mGridControlNodes_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || mDragHitInfo == null)
                return;

            Rectangle dragRect = new Rectangle(new Point(mDragHitInfo.HitPoint.X -
                                               SystemInformation.DragSize.Width / 2,
                                               mDragHitInfo.HitPoint.Y -
                                               SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);

            if (!dragRect.Contains(e.Location))
            {
                if (mDragHitInfo.InRowCell)
                {
                    mIsDragOver = false;
                    Utils.GetSelectedGridRowItems(mGridViewNodes);
                }
            }
        }


        private void mGridControlNodes_MouseDown(object sender, MouseEventArgs e)
        {
            // Kept for MouseMove; it is replaced on every press.
            mDragHitInfo = mGridViewNodes.CalcHitInfo(e.Location);
        }
        #endregion


        #region [-   Keyboard input   -]

        /// <summary>
        /// The checkbox editor opens on the first click, and the multi-select helper records the
        /// press so that an edit can be applied to all selected rows.
        /// </summary>
        private void mGridViewNodes_MouseDown(object sender, MouseEventArgs e)
        {
            Utils.ShowCheckBoxEditorOnMouseDown(mGridViewNodes, e);
            this.multiSelectHelper.MouseDown(e);
        }


        /// <summary>
        /// Lets the helper resort the Enabled column and finish the multi-row edit on release.
        /// </summary>
        private void mGridViewNodes_MouseUp(object sender, MouseEventArgs e)
        {
            Utils.ResortEnabledColumnOnMouseUp(mGridViewNodes, e);
            multiSelectHelper.MouseUp(e);
        }


        /// <summary>
        /// Row handles are captured before the delete. Focus then goes to the first captured handle
        /// if it is still valid, or else to the last row; for example, deleting the last of 5 rows
        /// (handle 4) focuses handle 3. With no rows left the index is -1 and nothing is selected.
        /// </summary>
        private void mGridViewNodes_DeleteSelectedFilters()
        {
            int[] selectedRows = mGridViewNodes.GetSelectedRows();
            if (selectedRows.Length < 1)
                return;

            mComponent.Model.DeleteFilters(GetSelectedItems(), true);

            int newIndex;
            if (mGridViewNodes.IsValidRowHandle(selectedRows[0]))
                newIndex = selectedRows[0];
            else
                newIndex = mGridViewNodes.DataRowCount - 1;

            if (newIndex >= 0)
            {
                mGridViewNodes.ClearSelection();
                mGridViewNodes.SelectRow(newIndex);
                mGridViewNodes.FocusedRowHandle = newIndex;
            }
        }


        /// <summary>
        /// Delete is marked handled even when the user declines. Ctrl+C stores a new list of the
        /// selection, and Ctrl+V asks the model to clone whatever was last stored.
        /// </summary>
        private void mGridViewNodes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (Utils.GetUserConfirmationForDeletion(this))
                    mGridViewNodes_DeleteSelectedFilters();
                e.Handled = true;
                return;
            }
            else if (e.Control && (e.KeyCode == Keys.C))
            {
                mFilter2Copy = GetSelectedItems();
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                mComponent.Model.CreateClonedFilters(mFilter2Copy);
                e.Handled = true;
            }
        }
        #endregion


        #region [-   Drawing   -]

        /// <summary>
        /// Custom drawing runs only for data rows; group rows yield no filter and keep the default
        /// drawing.
        /// </summary>
        private void mGridViewNodes_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            IConfiguredNodeFilter node = GetSelectedItem(e.RowHandle);
            if (node != null)
                Drawing.DrawNodeFilterCell(node, e);
        }


        private void mGridViewNodes_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            Utils.SetFocusableColumns(mGridViewNodes);
        }


        /// <summary>
        /// The Value column becomes unfocusable on read-only property rows; group rows (negative
        /// index) and writable rows keep it focusable.
        /// </summary>
        private void mGridViewNodeProperties_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            int rowIndex = mGridViewNodeProperties.GetDataSourceRowIndex(mGridViewNodeProperties.FocusedRowHandle);
            IFilterProperty property = rowIndex < 0 ? null : mBindingSourceNodeProperties[rowIndex] as IFilterProperty;
            if (property != null && property.ReadOnly == true)
                colValue.OptionsColumn.AllowFocus = false;
            else
                colValue.OptionsColumn.AllowFocus = true;
        }


        /// <summary>
        /// The first property of the filter whose type matches the focused column's Tag decides
        /// whether editing is allowed; if no property matches, the editor opens.
        /// </summary>
        private void mGridViewNodes_ShowingEditor(object sender, CancelEventArgs e)
        {
            string name = mGridViewNodes.FocusedColumn.Name;
            IConfiguredNodeFilter node = GetSelectedItem(mGridViewNodes.FocusedRowHandle);
            if (node == null || mGridViewNodes.FocusedColumn == null)
                return;

            List<IFilterProperty> propList = node.GetProperties();
            foreach(IFilterProperty prop in propList)
            {
                if (prop.Type.Equals((FilterColType)mGridViewNodes.FocusedColumn.Tag))
                {
                    if (prop.ReadOnly == true)
                        e.Cancel = true;
                    else
                        e.Cancel = false;
                    return;
                }
            }
        }


        /// <summary>
        /// Refreshes the item list of the column's own editor just before it opens, so the channel
        /// and disp choices match the focused filter.
        /// </summary>
        private void mGridViewNodes_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            IConfiguredNodeFilter node = GetSelectedItem(mGridViewNodes.FocusedRowHandle);

            switch ((FilterColType)e.Column.Tag)
            {
                case FilterColType.NodeAddr:
                    InitInPlaceEditAddress();
                    break;
                case FilterColType.NodeChannel:
                    InitInPlaceEditorChannel();
                    break;
                case FilterColType.NodeDisp:
                    InitInPlaceEditDisp();
                    break;
            }
        }


        /// <summary>
        /// Only the Value column is editable; a read-only property cancels its editor.
        /// </summary>
        private void mGridViewNodeProperties_ShowingEditor(object sender, CancelEventArgs e)
        {
            if (mGridViewNodeProperties.FocusedColumn.Name == "colValue")
            {
                IFilterProperty property = mBindingSourceNodeProperties[mGridViewNodeProperties.GetDataSourceRowIndex(mGridViewNodeProperties.FocusedRowHandle)] as IFilterProperty;
                if (property != null && property.ReadOnly == true)
                    e.Cancel = true;
            }
        }


        /// <summary>
        /// Negative handles are group rows and are skipped before the binding source is indexed;
        /// read-only properties are drawn in grey.
        /// </summary>
        private void mGridViewNodeProperties_RowStyle(object sender, RowStyleEventArgs e)
        {
            if (e.RowHandle < 0)
                return;
            IFilterProperty property = mBindingSourceNodeProperties[mGridViewNodeProperties.GetDataSourceRowIndex(e.RowHandle)] as IFilterProperty;
            if (property != null && e.RowHandle >= 0)
            {
                if (property.ReadOnly == true)
                    e.Appearance.ForeColor = Color.Gray;
            }
        }


        /// <summary>
        /// Greys each cell whose matching filter property is read-only.
        /// </summary>
        private void mGridViewNodes_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            IConfiguredNodeFilter node = GetSelectedItem(e.RowHandle);
            if (node == null || e.Column == null)
                return;

            List<IFilterProperty> propList = node.GetProperties();
            foreach (IFilterProperty prop in propList)
            {
                if (prop.Type.Equals((FilterColType)e.Column.Tag))
                {
                    if (prop.ReadOnly == true)
                        e.Appearance.ForeColor = Color.Gray;
                }
            }
        }

        /// <summary>
        /// Picks the Value editor by property type and fills its list from the focused filter
        /// first. Read-only properties and other types keep the column's default editor.
        /// </summary>
        private void mGridViewNodeProperties_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            if (mGridViewNodeProperties.FocusedColumn.Name == "colValue")
            {
                IFilterProperty property = mBindingSourceNodeProperties[mGridViewNodeProperties.GetDataSourceRowIndex(mGridViewNodeProperties.FocusedRowHandle)] as IFilterProperty;
                if (property != null)
                {
                    if(property.ReadOnly == false)
                    {
                        switch (property.Type)
                        {
                            case FilterColType.NodeChannel:
                                InitInPlaceEditorChannel();
                                e.RepositoryItem = mInPlaceEditChannel;
                                break;
                            case FilterColType.NodeDisp:
                                InitInPlaceEditDisp();
                                e.RepositoryItem = mInPlaceEditDisp;
                                break;
                            case FilterColType.NodeAddr:
                                InitInPlaceEditAddress();
                                e.RepositoryItem = mInPlaceEditAddress;
                                break;
                            case FilterColType.NodeEnabled:
                                e.RepositoryItem = mInPlaceEditEnabledCBox;
                                break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Every comparison returns equal, which overrides the ascending alphabetical sort set on
        /// the Group column.
        /// </summary>
        private void mGridViewNodeProperties_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            // disable the sorting of the group colunm
            if (e.Column.FieldName == "Group")
            {
                e.Result = 0;
                e.Handled = true;
            }
        }


        private void mContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            Utils.InitializeContextMenuEdit(this, mContextMenuStrip, e);
        }
        #endregion


        #region[-   Validation   -]

        /// <summary>
        /// Both grids use this handler. A stored error text is shown once and then cleared to null;
        /// if none is stored, the grid's own text is shown.
        /// </summary>
        void mGridViewNodes_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            if (mCurrentValidationError != null)
            {
                e.ErrorText = mCurrentValidationError;
                mCurrentValidationError = null;
            }
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.DisplayError;
        }
        #endregion


        #region[-    ValueChanged   -]


        /// <summary>
        /// PostEditor on each selection change writes the value to the filter at once, without
        /// waiting for the cell to be left.
        /// </summary>
        private void mInPlaceEditDirection_SelectedIndexChanged(object sender, EventArgs e)
        {
            mGridViewNodes.PostEditor();
            mGridViewNodeProperties.PostEditor();
        }


        private void mInPlaceEditChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            mGridViewNodes.PostEditor();
            mGridViewNodeProperties.PostEditor();

            // When the rows are grouped by channel and the grouped column is hidden, a refresh is
            // needed to move the row into its new group.
            if (mGridViewNodes.GroupedColumns.Contains(colChannel) && mGridViewNodes.OptionsView.ShowGroupedColumns == false)
                mGridViewNodes.RefreshData();
        }


        private void mInPlaceEditEnabled_CheckedChanged(object sender, EventArgs e)
        {
            mGridViewNodes.PostEditor();
        }


        private void mInPlaceEditEnabledCBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            mGridViewNodeProperties.PostEditor();
        }


        private void mInPlaceEditCANFlags_SelectedIndexChanged(object sender, EventArgs e)
        {
            mGridViewNodes.PostEditor();
            mGridViewNodeProperties.PostEditor();
        }


        private void mInPlaceEditNameField_SelectedIndexChanged(object sender, EventArgs e)
        {
            mGridViewNodes.PostEditor();
            mGridViewNodeProperties.PostEditor();
        }
        #endregion


        /// <summary>
        /// Commits and closes any open editor in both grids, with the properties grid first.
        /// </summary>
        public void PostEditors()
        {
            mGridViewNodeProperties.PostEditor();
            mGridViewNodes.PostEditor();

            mGridViewNodeProperties.CloseEditor();
            mGridViewNodes.CloseEditor();
        }


        /// <summary>
        /// Negative handles (group rows, invalid handles) and an empty list yield null; other
        /// handles are mapped to their index in the model list.
        /// </summary>
        private IConfiguredNodeFilter GetNodeByRowHandle(int rowHandle)
        {
            if (rowHandle < 0) return null;

            int index = mGridViewNodes.GetDataSourceRowIndex(rowHandle);
            if (mComponent.Model.NodeFilters.Count > 0 && index >= 0)
            {
                return mComponent.Model.NodeFilters[index];
            }
            return null;
        }


        /// <summary>
        /// Handles only data cells of the nodes grid: the title is the row handle and the column,
        /// and the text is the filter's name.
        /// </summary>
        private void mToolTipController_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl == mGridControlNodes)
            {
                GridView view = mGridControlNodes.FocusedView as GridView;
                GridHitInfo info = view.CalcHitInfo(e.ControlMousePosition);
                if (info.InRowCell)
                {
                    IConfiguredNodeFilter node = GetNodeByRowHandle(info.RowHandle);
                    if (node != null)
                    {
                        String toolTipTitle = info.RowHandle.ToString() + " - " + info.Column.ToString();
                        String toolTipText = node.Name;
                                                
                        e.Info = new DevExpress.Utils.ToolTipControlInfo(toolTipTitle, toolTipText);
                    }
                }
            }


        }

        private void mGridViewNodes_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == colName)
            {
                // Convert.ToString turns a null name into an empty string.
                e.DisplayText = Convert.ToString(e.Value);
            }
        }


        /// <summary>
        /// Rejects "*" and any text that cannot be parsed as an address in the current decimal or
        /// hexadecimal mode; e.Cancel keeps the editor open and the stored message is shown by the
        /// InvalidValueException handler.
        /// </summary>
        private void mInPlaceEditAddress_Validating(object sender, CancelEventArgs e)
        {
            mCurrentValidationError = "";
            DevExpress.XtraEditors.ComboBoxEdit ctrl = sender as DevExpress.XtraEditors.ComboBoxEdit;
            int tempAdr = 0;
            
            // input must be valid node source address
            if (ctrl.Text.Equals("*") || !Utils.AddressFromText(ctrl.Text, mComponent.ApplicationInterface.Application.Options.HexadecimalNumberDisplay, ref tempAdr))
            {
                mCurrentValidationError = TextResources.TEXT_MSG_INVALID_ADDRESS_NO_ASTERISK;
                e.Cancel = true;
            }
        }


        /// <summary>
        /// "*" is always accepted; any other text must pass the focused filter's own disp check.
        /// </summary>
        private void mInPlaceEditDisp_Validating(object sender, CancelEventArgs e)
        {
            mCurrentValidationError = "";
            DevExpress.XtraEditors.ComboBoxEdit ctrl = sender as DevExpress.XtraEditors.ComboBoxEdit;
            IConfiguredNodeFilter node = GetSelectedItem(mGridViewNodes.FocusedRowHandle);

            // input must be valid node disp
            if (!ctrl.Text.Equals("*") && !node.IsDispValid(ctrl.Text))
            {
                mCurrentValidationError = TextResources.TEXT_MSG_INVALID_INPUT;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Updates the properties view and lets the multi-select helper copy the new value to the
        /// other selected rows.
        /// </summary>
        private void mGridViewNodes_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            UpdatePropertiesViewSelectedItem();
            multiSelectHelper.CellValueChanged(e);
        }

        private void mGridViewNodes_DataSourceChanged(object sender, EventArgs e)
        {
            UpdatePropertiesViewSelectedItem();
        }


        #region Component Designer generated code

        /// <summary>
        /// Disposes the component container along with the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Creates the two grids, their columns and in-place editors, and subscribes every grid,
        /// editor and drag event handler used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NodeFilterControl));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.mGridControlNodes = new DevExpress.XtraGrid.GridControl();
            this.mContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mBindingSourceNodes = new System.Windows.Forms.BindingSource(this.components);
            this.mGridViewNodes = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditEnabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDatabase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChannel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditChannel = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colSrcDisp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditDisp = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colSrc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditAddress = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mInPlaceEditDirection = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mInPlaceEditNameField = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mSelectedFilterName = new JaldaNex.J1587.FilterBlock.Controls.SelectedItemInfoControl();
            this.mGridControlNodeProperties = new DevExpress.XtraGrid.GridControl();
            this.mBindingSourceNodeProperties = new System.Windows.Forms.BindingSource(this.components);
            this.mGridViewNodeProperties = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditEnabledCBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlNodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSourceNodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewNodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditChannel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditDisp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditDirection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditNameField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlNodeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSourceNodeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewNodeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabledCBox)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.mGridControlNodes);
            this.splitContainer1.Panel2.Controls.Add(this.mSelectedFilterName);
            this.splitContainer1.Panel2.Controls.Add(this.mGridControlNodeProperties);
            this.splitContainer1.TabStop = false;
            // 
            // mGridControlNodes
            // 
            this.mGridControlNodes.AllowDrop = true;
            this.mGridControlNodes.ContextMenuStrip = this.mContextMenuStrip;
            this.mGridControlNodes.DataSource = this.mBindingSourceNodes;
            resources.ApplyResources(this.mGridControlNodes, "mGridControlNodes");
            this.mGridControlNodes.MainView = this.mGridViewNodes;
            this.mGridControlNodes.Name = "mGridControlNodes";
            this.mGridControlNodes.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mInPlaceEditDirection,
            this.mInPlaceEditEnabled,
            this.mInPlaceEditChannel,
            this.mInPlaceEditNameField,
            this.mInPlaceEditDisp,
            this.mInPlaceEditAddress});
            this.mGridControlNodes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridViewNodes});
            this.mGridControlNodes.DragDrop += new System.Windows.Forms.DragEventHandler(this.mGridControlNodes_DragDrop);
            this.mGridControlNodes.DragOver += new System.Windows.Forms.DragEventHandler(this.mGridControlNodes_DragOver);
            this.mGridControlNodes.DragLeave += new System.EventHandler(this.mGridControlNodes_DragLeave);
            this.mGridControlNodes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mGridControlNodes_MouseDown);
            this.mGridControlNodes.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mGridControlNodes_MouseMove);
            // 
            // mContextMenuStrip
            // 
            this.mContextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(this.mContextMenuStrip, "mContextMenuStrip");
            this.mContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.mContextMenuStrip_Opening);
            // 
            // mBindingSourceNodes
            // 
            this.mBindingSourceNodes.DataSource = typeof(IConfiguredNodeFilter);
            // 
            // mGridViewNodes
            // 
            this.mGridViewNodes.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.mGridViewNodes.Appearance.EvenRow.Options.UseBackColor = true;
            this.mGridViewNodes.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.Control;
            this.mGridViewNodes.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.mGridViewNodes.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mGridViewNodes.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.mGridViewNodes.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.mGridViewNodes.Appearance.HorzLine.Options.UseBackColor = true;
            this.mGridViewNodes.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.mGridViewNodes.Appearance.VertLine.Options.UseBackColor = true;
            this.mGridViewNodes.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colEnabled,
            this.colDatabase,
            this.colName,
            this.colChannel,
            this.colSrcDisp,
            this.colSrc});
            this.mGridViewNodes.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.mGridViewNodes.GridControl = this.mGridControlNodes;
            this.mGridViewNodes.Name = "mGridViewNodes";
            this.mGridViewNodes.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mGridViewNodes.OptionsBehavior.FocusLeaveOnTab = true;
            this.mGridViewNodes.OptionsCustomization.AllowFilter = false;
            this.mGridViewNodes.OptionsCustomization.AllowQuickHideColumns = false;
            this.mGridViewNodes.OptionsMenu.EnableColumnMenu = false;
            this.mGridViewNodes.OptionsMenu.EnableFooterMenu = false;
            this.mGridViewNodes.OptionsMenu.EnableGroupPanelMenu = false;
            this.mGridViewNodes.OptionsSelection.MultiSelect = true;
            this.mGridViewNodes.OptionsView.EnableAppearanceEvenRow = true;
            this.mGridViewNodes.OptionsNavigation.UseTabKey = false;
            this.mGridViewNodes.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mGridViewNodes.OptionsView.ShowGroupPanel = false;
            this.mGridViewNodes.OptionsView.ShowIndicator = false;
            this.mGridViewNodes.PaintStyleName = "WindowsXP";
            this.mGridViewNodes.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mGridViewNodes_CustomDrawCell);
            this.mGridViewNodes.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.mGridViewNodes_RowCellStyle);
            this.mGridViewNodes.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.mGridViewNodes_CustomRowCellEditForEditing);
            this.mGridViewNodes.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.mGridViewNodes_SelectionChanged);
            this.mGridViewNodes.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mGridViewNodes_ShowingEditor);
            this.mGridViewNodes.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGridViewNodes_FocusedRowChanged);
            this.mGridViewNodes.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.mGridViewNodes_CellValueChanged);
            this.mGridViewNodes.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.mGridViewNodes_CustomColumnDisplayText);
            this.mGridViewNodes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mGridViewNodes_KeyDown);
            this.mGridViewNodes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mGridViewNodes_MouseDown);
            this.mGridViewNodes.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mGridViewNodes_MouseUp);
            this.mGridViewNodes.DataSourceChanged += new System.EventHandler(this.mGridViewNodes_DataSourceChanged);
            this.mGridViewNodes.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.mGridViewNodes_InvalidValueException);
            // 
            // colEnabled
            // 
            resources.ApplyResources(this.colEnabled, "colEnabled");
            this.colEnabled.ColumnEdit = this.mInPlaceEditEnabled;
            this.colEnabled.FieldName = "Enabled";
            this.colEnabled.Name = "colEnabled";
            this.colEnabled.OptionsColumn.AllowSize = false;
            this.colEnabled.OptionsColumn.FixedWidth = true;
            // 
            // mInPlaceEditEnabled
            // 
            resources.ApplyResources(this.mInPlaceEditEnabled, "mInPlaceEditEnabled");
            this.mInPlaceEditEnabled.Name = "mInPlaceEditEnabled";
            this.mInPlaceEditEnabled.CheckedChanged += new System.EventHandler(this.mInPlaceEditEnabled_CheckedChanged);
            // 
            // colDatabase
            // 
            resources.ApplyResources(this.colDatabase, "colDatabase");
            this.colDatabase.FieldName = "Database";
            this.colDatabase.Name = "colDatabase";
            this.colDatabase.OptionsColumn.AllowEdit = false;
            this.colDatabase.OptionsColumn.AllowFocus = false;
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
            // colChannel
            // 
            this.colChannel.AppearanceCell.Options.UseTextOptions = true;
            this.colChannel.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colChannel, "colChannel");
            this.colChannel.ColumnEdit = this.mInPlaceEditChannel;
            this.colChannel.FieldName = "ChannelStr";
            this.colChannel.Name = "colChannel";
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
            // colSrcDisp
            // 
            resources.ApplyResources(this.colSrcDisp, "colSrcDisp");
            this.colSrcDisp.ColumnEdit = this.mInPlaceEditDisp;
            this.colSrcDisp.FieldName = "SrcDispText";
            this.colSrcDisp.Name = "colSrcDisp";
            // 
            // mInPlaceEditDisp
            // 
            resources.ApplyResources(this.mInPlaceEditDisp, "mInPlaceEditDisp");
            this.mInPlaceEditDisp.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditDisp.Buttons"))))});
            this.mInPlaceEditDisp.Name = "mInPlaceEditDisp";
            this.mInPlaceEditDisp.Validating += new System.ComponentModel.CancelEventHandler(this.mInPlaceEditDisp_Validating);
            // 
            // colSrc
            // 
            resources.ApplyResources(this.colSrc, "colSrc");
            this.colSrc.ColumnEdit = this.mInPlaceEditAddress;
            this.colSrc.FieldName = "SrcAddrText";
            this.colSrc.Name = "colSrc";
            // 
            // mInPlaceEditAddress
            // 
            resources.ApplyResources(this.mInPlaceEditAddress, "mInPlaceEditAddress");
            this.mInPlaceEditAddress.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditAddress.Buttons"))))});
            this.mInPlaceEditAddress.Name = "mInPlaceEditAddress";
            this.mInPlaceEditAddress.Validating += new System.ComponentModel.CancelEventHandler(this.mInPlaceEditAddress_Validating);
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
            // mInPlaceEditNameField
            // 
            this.mInPlaceEditNameField.Name = "mInPlaceEditNameField";
            // 
            // mSelectedFilterName
            // 
            resources.ApplyResources(this.mSelectedFilterName, "mSelectedFilterName");
            this.mSelectedFilterName.DisplayText = "-";
            this.mSelectedFilterName.TabStop = false;
            this.mSelectedFilterName.Name = "mSelectedFilterName";
            // 
            // mGridControlNodeProperties
            // 
            resources.ApplyResources(this.mGridControlNodeProperties, "mGridControlNodeProperties");
            this.mGridControlNodeProperties.DataSource = this.mBindingSourceNodeProperties;
            this.mGridControlNodeProperties.MainView = this.mGridViewNodeProperties;
            this.mGridControlNodeProperties.Name = "mGridControlNodeProperties";
            this.mGridControlNodeProperties.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mInPlaceEditEnabledCBox});
            this.mGridControlNodeProperties.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridViewNodeProperties});
            // 
            // mBindingSourceNodeProperties
            // 
            this.mBindingSourceNodeProperties.DataSource = typeof(IFilterProperty);
            // 
            // mGridViewNodeProperties
            // 
            this.mGridViewNodeProperties.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.Control;
            this.mGridViewNodeProperties.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.mGridViewNodeProperties.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mGridViewNodeProperties.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.mGridViewNodeProperties.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.mGridViewNodeProperties.Appearance.HorzLine.Options.UseBackColor = true;
            this.mGridViewNodeProperties.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.mGridViewNodeProperties.Appearance.VertLine.Options.UseBackColor = true;
            this.mGridViewNodeProperties.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGroup,
            this.colName1,
            this.colValue});
            this.mGridViewNodeProperties.GridControl = this.mGridControlNodeProperties;
            this.mGridViewNodeProperties.GroupCount = 1;
            resources.ApplyResources(this.mGridViewNodeProperties, "mGridViewNodeProperties");
            this.mGridViewNodeProperties.Name = "mGridViewNodeProperties";
            this.mGridViewNodeProperties.OptionsBehavior.AutoExpandAllGroups = true;
            this.mGridViewNodeProperties.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mGridViewNodeProperties.OptionsBehavior.FocusLeaveOnTab = true;
            this.mGridViewNodeProperties.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridViewNodeProperties.OptionsCustomization.AllowColumnMoving = false;
            this.mGridViewNodeProperties.OptionsCustomization.AllowFilter = false;
            this.mGridViewNodeProperties.OptionsMenu.EnableColumnMenu = false;
            this.mGridViewNodeProperties.OptionsMenu.EnableFooterMenu = false;
            this.mGridViewNodeProperties.OptionsMenu.EnableGroupPanelMenu = false;
            this.mGridViewNodeProperties.OptionsView.ShowColumnHeaders = false;
            this.mGridViewNodeProperties.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mGridViewNodeProperties.OptionsView.ShowGroupPanel = false;
            this.mGridViewNodeProperties.OptionsView.ShowIndicator = false;
            this.mGridViewNodeProperties.OptionsNavigation.UseTabKey = false;
            this.mGridViewNodeProperties.PaintStyleName = "WindowsXP";
            this.mGridViewNodeProperties.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colGroup, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.mGridViewNodeProperties.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.mGridViewNodeProperties_RowStyle);
            this.mGridViewNodeProperties.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.mGridViewNodeProperties_CustomRowCellEditForEditing);
            this.mGridViewNodeProperties.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mGridViewNodeProperties_ShowingEditor);
            this.mGridViewNodeProperties.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGridViewNodeProperties_FocusedRowChanged);
            this.mGridViewNodeProperties.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.mGridViewNodeProperties_CustomColumnSort);
            this.mGridViewNodeProperties.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.mGridViewNodes_InvalidValueException);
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
            this.colName1.FieldName = "Name";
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
            // mInPlaceEditEnabledCBox
            // 
            resources.ApplyResources(this.mInPlaceEditEnabledCBox, "mInPlaceEditEnabledCBox");
            this.mInPlaceEditEnabledCBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditEnabledCBox.Buttons"))))});
            this.mInPlaceEditEnabledCBox.Name = "mInPlaceEditEnabledCBox";
            this.mInPlaceEditEnabledCBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.mInPlaceEditEnabledCBox.SelectedIndexChanged += new System.EventHandler(this.mInPlaceEditEnabledCBox_SelectedIndexChanged);
            // 
            // NodeFilterControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "NodeFilterControl";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlNodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSourceNodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewNodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditChannel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditDisp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditDirection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditNameField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlNodeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSourceNodeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewNodeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabledCBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
