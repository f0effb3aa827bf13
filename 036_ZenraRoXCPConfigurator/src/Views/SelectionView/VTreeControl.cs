/*
 * Hosts a DevExpress TreeList bound to a list of root device items and turns clicks, keys and
 * context-menu choices into the public events declared here. Devices sit at the root, and
 * measurement groups and signal groups appear as their descendant nodes. A focus change raises a
 * selected event for the kind of item now focused. Menu commands and double clicks either set an
 * item's Active flag directly or raise an event carrying the device or measurement group, and what
 * they offer depends on the static VXcpConfigurator.IsMeasurementStarting flag. Editing is gated
 * by mShowEditor, which only the click counter in the Click handler or the Rename command sets
 * before calling ShowEditor, and which ShowingEditor consumes. AddDevice and RemoveDevice also
 * subscribe and unsubscribe each device's DeviceStateChanged so that the node icon follows the
 * device state.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Menu;
using ZenraRo.XCPConfigurator.Views.MainView;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Utilities;
using DevExpress.XtraTreeList.Localization;
using ZenraRo.XCPConfigurator.Properties;
using DevExpress.Utils.Menu;

namespace ZenraRo.XCPConfigurator.Views.SelectionView
{
    /// <summary>
    /// Implements IControlFocusClient by forwarding the interface's Enter and Leave events to this
    /// control's own Enter and Leave events.
    /// </summary>
    internal class VTreeControl : UserControl, IControlFocusClient
    {
        #region Event Declarations
        /// <summary>
        /// Raised from FocusedNodeChanged when the newly focused node's record is a device item;
        /// the args carry that item's Device.
        /// </summary>
        public event VTreeControl.TreeItemDeviceSelectedHandler TreeItemDeviceSelected;
        public event VTreeControl.TreeItemMeasurementGroupSelectedHandler TreeItemMeasurementGroupSelected;
        public event VTreeControl.TreeItemSignalGroupSelectedHandler TreeItemSignalGroupSelected; 
        /// <summary>
        /// Raised with the device alone and no sender, from the Connect/Disconnect menu entry and
        /// from a double click on a device while a measurement is starting; the listener decides
        /// whether to connect or disconnect.
        /// </summary>
        public event VTreeControl.XcpSlaveRtActionHandler XcpSlaveRtAction;
        /// <summary>
        /// Removing, resetting and importing settings pass the device found by GetSelectedDevice,
        /// which is the focused device or the nearest device above the focused node.
        /// </summary>
        public event VTreeControl.TreeItemDeviceRemovingHandler TreeItemDeviceRemoving;
        public event VTreeControl.TreeItemDeviceResettingHandler TreeItemDeviceResetting;
        public event VTreeControl.TreeItemDeviceImportingSettingsHandler TreeItemDeviceImportingSettings;
        /// <summary>
        /// Adding, importing and exporting events pass only the menu item as sender; a listener has
        /// to read the target from GetSelectedDevice or GetSelectedMeasurementGroup itself.
        /// </summary>
        public event VTreeControl.TreeItemMeasurementGroupAddingHandler TreeItemMeasurementGroupAdding;
        public event VTreeControl.TreeItemMeasurementGroupImportingHandler TreeItemMeasurementGroupImporting;
        public event VTreeControl.TreeItemMeasurementGroupExportingHandler TreeItemMeasurementGroupExporting;
        public event VTreeControl.TreeItemSignalGroupExportingHandler TreeItemSignalGroupExporting;
        public event VTreeControl.TreeItemMeasurementGroupRemovingHandler TreeItemMeasurementGroupRemoving;
        public event VTreeControl.TreeItemMeasurementGroupDuplicatingHandler TreeItemMeasurementGroupDuplicating;
        /// <summary>
        /// Raised on Ctrl+F while the tree has keyboard focus.
        /// </summary>
        public event VTreeControl.TreeControlSearchRequestedHandler TreeControlSearchRequested;
        #endregion

        #region Private Members
        /// <summary>
        /// Data source of the tree. AddDevice is the only method here that adds to it, and Dispose
        /// and GetTreeItemDevice cast each entry to VTreeItemDevice.
        /// </summary>
        private VTreeItemList mRootItems;
        /// <summary>
        /// Node and column of the last counted click; Click compares them with the current focus to
        /// tell a repeated click on the same cell from a click elsewhere.
        /// </summary>
        private TreeListNode mPrevNode;
        private TreeListColumn mPrevColumn;
        /// <summary>
        /// Consecutive clicks on the same cell. A value of 2 opens the editor and drops back to 1;
        /// a double click and ShowingEditor reset it to 0.
        /// </summary>
        private Int32 mClickCount;
        /// <summary>
        /// Gate read by ShowingEditor: every editor is cancelled unless this is true, and
        /// ShowingEditor clears it, so each grant allows one editor.
        /// </summary>
        private Boolean mShowEditor;
        private System.ComponentModel.IContainer components;
        private TreeList mTreeList;
        private TreeListColumn mColName;
        private TreeListColumn mColDescription;
        /// <summary>
        /// Images keyed 0 to 7 in InitializeComponent; the tree uses it as SelectImageList, so
        /// every image index set on nodes refers to this list.
        /// </summary>
        private ImageList mTreeImageList;
        #endregion

        #region Constructors,Destructors,Initialization
        public VTreeControl()
        {
            this.InitializeComponent();
            this.mPrevNode = null;
            this.mPrevColumn = null;
            this.mClickCount = 0;
            this.mShowEditor = false;
            // Reapplies the look and feel chosen in InitializeComponent, then turns the focus
            // rectangle off, overriding the RowFocus setting made there.
            this.mTreeList.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mTreeList.LookAndFeel.UseWindowsXPTheme = true;
            this.mTreeList.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.mTreeList.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
            this.mTreeList.OptionsView.ShowIndicator = false;
            // Line style
            this.mTreeList.OptionsView.ShowHorzLines = false;
            this.mTreeList.OptionsView.ShowVertLines = false;
            // Init our tree list.
            this.mRootItems = new VTreeItemList(this);
            this.mTreeList.DataSource = this.mRootItems;
            // Configure the columns
            this.mTreeList.Columns.TreeList.OptionsCustomization.AllowQuickHideColumns = true;

            // Only the description column may be moved or sent to the customization form; the name
            // column keeps AllowMove false.
            this.mColDescription.OptionsColumn.AllowMove = true;
            this.mColDescription.OptionsColumn.AllowMoveToCustomizationForm = true;

            // Keeps the column order fixed: whenever the description column becomes visible at
            // another position, the handler moves it back behind the name column.
            this.mTreeList.ColumnChanged += new ColumnChangedEventHandler(this.mTreeList_ColumnChanged);

            // Events
            this.mTreeList.GetSelectImage += new GetSelectImageEventHandler(this.mTreeList_GetSelectImage);
            this.mTreeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.mTreeList_FocusedNodeChanged);
            this.mTreeList.MouseDown += new MouseEventHandler(this.mTreeList_MouseDown);
            this.mTreeList.DoubleClick += new EventHandler(this.mTreeList_DoubleClick);
            this.mTreeList.Click += new EventHandler(this.mTreeList_Click);
            this.mTreeList.ShowingEditor += new CancelEventHandler(this.mTreeList_ShowingEditor);
            this.mTreeList.ShownEditor += new EventHandler(this.mTreeList_ShownEditor);
            this.mTreeList.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(this.mTreeList_NodeCellStyle);
            this.mTreeList.NodesReloaded += new EventHandler(this.mTreeList_NodesReloaded);
            this.mTreeList.PopupMenuShowing += new PopupMenuShowingEventHandler(this.mTreeList_PopupMenuShowing);
            this.mTreeList.AfterCollapse += new NodeEventHandler(this.mTreeList_AfterCollapse);
            this.mTreeList.AfterExpand += new NodeEventHandler(this.mTreeList_AfterExpand);
            this.mTreeList.KeyDown += new KeyEventHandler(this.mTreeList_KeyDown);
        }
        /// <summary>
        /// Unhooks every tree handler before disposing the tree, then disposes each device item.
        /// Each item is unsubscribed from DeviceStateChanged before it is disposed. The foreach cast
        /// assumes that the root list holds only VTreeItemDevice.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // The null check, together with nulling the field below, makes a second Dispose
                // call skip the tree.
                if (this.mTreeList != null)
                {
                    // Handlers are detached before the tree itself is disposed, so none of them
                    // runs against a tree being torn down.
                    this.mTreeList.ColumnChanged -= new ColumnChangedEventHandler(this.mTreeList_ColumnChanged);

                    this.mTreeList.GetSelectImage -= new GetSelectImageEventHandler(this.mTreeList_GetSelectImage);
                    this.mTreeList.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this.mTreeList_FocusedNodeChanged);
                    this.mTreeList.MouseDown -= new MouseEventHandler(this.mTreeList_MouseDown);
                    this.mTreeList.DoubleClick -= new EventHandler(this.mTreeList_DoubleClick);
                    this.mTreeList.Click -= new EventHandler(this.mTreeList_Click);
                    this.mTreeList.ShowingEditor -= new CancelEventHandler(this.mTreeList_ShowingEditor);
                    this.mTreeList.ShownEditor -= new EventHandler(this.mTreeList_ShownEditor);
                    this.mTreeList.NodeCellStyle -= new GetCustomNodeCellStyleEventHandler(this.mTreeList_NodeCellStyle);
                    this.mTreeList.NodesReloaded -= new EventHandler(this.mTreeList_NodesReloaded);
                    this.mTreeList.PopupMenuShowing -= new PopupMenuShowingEventHandler(this.mTreeList_PopupMenuShowing);
                    this.mTreeList.AfterCollapse -= new NodeEventHandler(this.mTreeList_AfterCollapse);
                    this.mTreeList.AfterExpand -= new NodeEventHandler(this.mTreeList_AfterExpand);
                    this.mTreeList.KeyDown -= new KeyEventHandler(this.mTreeList_KeyDown);
                    this.mTreeList.Dispose();
                    this.mTreeList = null;
                }
                
                // Device items are disposed after the tree, each one only after its state
                // subscription is removed.
                if (this.mRootItems != null)
                {
                    foreach(VTreeItemDevice device in this.mRootItems)
                    {
                        device.Device.DeviceStateChanged -= this.Device_DeviceStateChanged;
                        device.Dispose();
                    }
                    this.mRootItems = null;
                }

                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            // The base class runs whether disposing is true or false, so the component's own
            // cleanup always happens.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tree, its two columns and the image list, and applies layout and text from
        /// the control's resources; the constructor then changes several of these settings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VTreeControl));
            this.mTreeList = new DevExpress.XtraTreeList.TreeList();
            this.mColName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mColDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mTreeImageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mTreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // mTreeList
            // 
            resources.ApplyResources(this.mTreeList, "mTreeList");
            this.mTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
                this.mColName,
                this.mColDescription});
            this.mTreeList.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.mTreeList.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mTreeList.LookAndFeel.UseWindowsXPTheme = true;
            this.mTreeList.Name = "mTreeList";
            this.mTreeList.OptionsBehavior.AllowExpandOnDblClick = false;
            this.mTreeList.OptionsCustomization.AllowFilter = false;
            this.mTreeList.OptionsCustomization.AllowQuickHideColumns = false;
            this.mTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
            this.mTreeList.OptionsView.ShowIndentAsRowStyle = true;
            this.mTreeList.SelectImageList = this.mTreeImageList;
            // 
            // mColName
            // 
            resources.ApplyResources(this.mColName, "mColName");
            this.mColName.FieldName = "Name";
            this.mColName.Name = "mColName";
            this.mColName.OptionsColumn.AllowMove = false;
            this.mColName.OptionsColumn.AllowSort = false;
            // 
            // mColDescription
            // 
            resources.ApplyResources(this.mColDescription, "mColDescription");
            this.mColDescription.FieldName = "Description";
            this.mColDescription.Name = "mColDescription";
            this.mColDescription.OptionsColumn.AllowMove = false;
            this.mColDescription.OptionsColumn.AllowSort = false;
            // 
            // mTreeImageList
            // 
            this.mTreeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mTreeImageList.ImageStream")));
            this.mTreeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mTreeImageList.Images.SetKeyName(0, "FolderClosed.png");
            this.mTreeImageList.Images.SetKeyName(1, "FolderOpen.png");
            this.mTreeImageList.Images.SetKeyName(2, "ECU.png");
            this.mTreeImageList.Images.SetKeyName(3, "SearchConnection.png");
            this.mTreeImageList.Images.SetKeyName(4, "Connected.png");
            this.mTreeImageList.Images.SetKeyName(5, "Disconnected.png");
            this.mTreeImageList.Images.SetKeyName(6, "GroupClosed.png");
            this.mTreeImageList.Images.SetKeyName(7, "GroupOpen.png");
            // 
            // VTreeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTreeList);
            this.Name = "VTreeControl";
            ((System.ComponentModel.ISupportInitialize)(this.mTreeList)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Exposes the name column; ColumnChanged also uses this property when it resets the
        /// visible order.
        /// </summary>
        public TreeListColumn ColName
        {
            get
            {
                return this.mColName;
            }
        }

        /// <summary>
        /// Exposes the description column, the only one the user may move or hide.
        /// </summary>
        public TreeListColumn ColDescription
        {
            get
            {
                return this.mColDescription;
            }
        }

        #region Context Menu Event Handlers
        /// <summary>
        /// Fills the node context menu by the kind of record under the node and by whether a
        /// measurement is starting, and strips the sort entries from the column header menu.
        /// </summary>
        private void mTreeList_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.Menu is TreeListNodeMenu)
            {
                TreeListNode node = ((TreeListNodeMenu)e.Menu).Node;
                // Set focus 
                this.mTreeList.FocusedNode = node;

                VTreeItem item = (VTreeItem)this.mTreeList.GetDataRecordByNode(node);

                if (item is VTreeItemDevice)
                {
                    VTreeItemDevice itemDevice = (VTreeItemDevice)item;

                    // While a measurement is starting, a device offers only Connect or Disconnect,
                    // and only when it is runtime capable; both entries share one handler, which
                    // leaves the choice to the XcpSlaveRtAction listener.
                    if (VXcpConfigurator.IsMeasurementStarting == true)
                    {
                        if(itemDevice.Device.IsRuntimeCapable() == true)
                        {
                            if(itemDevice.Device.State == VDevice.DeviceState.Connected)
                            {
                                ((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(Resources.StrDisconnect, new EventHandler(this.mTreeList_ContextMenu_SlaveRtAction), Resources.disconnect));
                            }
                            else
                            {
                                ((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(Resources.StrConnect, new EventHandler(this.mTreeList_ContextMenu_SlaveRtAction), Resources.Connect));
                            }
                        }
                    }
                    else
                    {
                        // Outside a measurement the first entry toggles between activate and
                        // deactivate according to the device's current Active flag.
                        if (itemDevice.Active == false)
                        {
                            ((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(Resources.StrContextActivateDevice, new EventHandler(this.mTreeList_ContextMenu_Activate)));
                        }
                        else
                        {
                            ((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(Resources.StrContextDeactivateDevice, new EventHandler(this.mTreeList_ContextMenu_Deactivate)));
                        }
                        
                        ((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(Resources.StrContextRemoveDevice, new EventHandler(this.mTreeList_ContextMenu_RemoveDevice), Resources.ECUDelete));
                        ((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(Resources.StrContextImportDeviceSettings, new EventHandler(this.mTreeList_ContextMenu_ImportDeviceSettings), Resources.ImportECUSettings));
                        ((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(Resources.StrContextResetDevice, new EventHandler(this.mTreeList_ContextMenu_ResetDevice), Resources.ECUReload));
                        ((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(Resources.StrContextRenameDevice, new EventHandler(this.mTreeList_ContextMenu_Rename)));

                        // BeginGroup draws a separator above the add and import entries for
                        // measurement groups.
                        DXMenuItem menuItemBeginCategory = new DXMenuItem(Resources.StrContextAddMeasurementGroup, new EventHandler(this.mTreeList_ContextMenu_AddMeasurementGroup), Resources.GroupNew);
                        menuItemBeginCategory.BeginGroup = true;
                        ((DXSubMenuItem)e.Menu).Items.Add(menuItemBeginCategory);
                        ((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(Resources.StrContextImportSignallist, new EventHandler(this.mTreeList_ContextMenu_ImportMeasurementGroup), Resources.ImportMeasGroup));
                    }
                }
                else if (item is VTreeItemMeasurementGroup)
                {
                    VTreeItemMeasurementGroup itemMeasurementGroup = (VTreeItemMeasurementGroup)item;

                    // Outside a measurement an inactive group can also be activated or removed; an
                    // active group offers only duplicate, rename and export.
                    if (VXcpConfigurator.IsMeasurementStarting == false)
                    {
                        if (itemMeasurementGroup.Active == false)
                        {
                            ((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(Resources.StrContextActivateMeasurementGroup, new EventHandler(this.mTreeList_ContextMenu_Activate)));
                            ((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(Resources.StrContextRemoveMeasurementGroup, new EventHandler(this.mTreeList_ContextMenu_RemoveMeasurementGroup), Resources.GroupDelete));
                        }

                        ((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(Resources.StrContextDuplicateMeasurementGroup, new EventHandler(this.mTreeList_ContextMenu_Duplicate), Resources.GroupDuplicate));
                        ((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(Resources.StrContextRenameMeasurementGroup, new EventHandler(this.mTreeList_ContextMenu_Rename)));
                        ((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(Resources.StrContextExportSignallist, new EventHandler(this.mTreeList_ContextMenu_ExportMeasurementGroup), Resources.ExportMeasGroup));

                        // Returning here keeps the measurement-time rule below from adding a
                        // second activate entry.
                        return;
                    }
                    // During a measurement a group offers only activation, and only when its
                    // device is not connected and the group is not active yet; otherwise the menu
                    // stays empty.
                    if((itemMeasurementGroup.Device.Connected == false) && (itemMeasurementGroup.Active == false))
                    {
                        ((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(Resources.StrContextActivateMeasurementGroup, new EventHandler(this.mTreeList_ContextMenu_Activate)));
                    }
                }
                else if (item is VTreeItemSignalGroup)
                {
                    // Signal groups offer only export, and nothing while a measurement is
                    // starting.
                    if (VXcpConfigurator.IsMeasurementStarting == false)
                    {
                        VTreeItemSignalGroup itemSignalGroup = (VTreeItemSignalGroup)item;

                        ((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(Resources.StrContextExportSignallist, new EventHandler(this.mTreeList_ContextMenu_ExportSignalGroup), Resources.ExportMeasGroup));
                    }
                }

            }
            else if (e.Menu is TreeListColumnMenu)
            {
                // Sorting is disabled on both columns, so the header menu's sort entries are found
                // by caption and removed.
                this.FindRemoveItem(e.Menu, TreeListStringId.MenuColumnSortAscending);
                this.FindRemoveItem(e.Menu, TreeListStringId.MenuColumnSortDescending);
            }
        }

        /// <summary>
        /// This method finds and removes the specified item from the menu.
        /// </summary>
        /// <param name="menu"></param>
        /// <param name="stringId"></param>
        private void FindRemoveItem(TreeListMenu menu, TreeListStringId stringId)
        {
            foreach (DXMenuItem item in menu.Items)
            {
                // Compares with the caption the active localizer returns for the id, so the match
                // follows the current UI language.
                if (item.Caption == TreeListLocalizer.Active.GetLocalizedString(stringId))
                {
                    menu.Items.Remove(item);
                    // Breaking right after Remove stops the foreach before it touches the changed
                    // collection, and only the first matching item is removed.
                    break;
                }
            }
        }

        /// <summary>
        /// Repeats the checks the menu applied (measurement starting, a device found, runtime
        /// capable) and does nothing if any of them fails.
        /// </summary>
        private void mTreeList_ContextMenu_SlaveRtAction(object sender, EventArgs e)
        {
            if (VXcpConfigurator.IsMeasurementStarting == false)
            {
                return;
            }

            // GetSelectedDevice climbs from the focused node to its device and, if nothing is
            // focused, takes the first root node.
            VTreeItemDevice selectedDevice = this.GetSelectedDevice();
            
            if (selectedDevice == null)
            {
                return;
            }

            if(selectedDevice.Device.IsRuntimeCapable() == false)
            {
                return;
            }

            if (this.XcpSlaveRtAction != null)
            {
                this.XcpSlaveRtAction(selectedDevice.Device);
            }
        }

        /// <summary>
        /// Arms the same editor gate that a second click would: with the name column focused and
        /// mShowEditor true, ShowingEditor allows the edit for every item except signal groups.
        /// </summary>
        private void mTreeList_ContextMenu_Rename(object sender, EventArgs e)
        {
            this.mTreeList.FocusedColumn = this.mColName;
            this.mClickCount = 1;
            this.mShowEditor = true;
            this.mTreeList.ShowEditor();
        }

        private void mTreeList_ContextMenu_ResetDevice(object sender, EventArgs e)
        {
            // Nothing is raised without a listener or without a device on or above the focused
            // node.
            if (this.TreeItemDeviceResetting != null)
            {
                VTreeItemDevice selectedDevice = this.GetSelectedDevice();

                if (selectedDevice != null)
                {
                    this.TreeItemDeviceResetting(sender, new TreeItemDeviceResettingEventArgs(selectedDevice.Device));
                }
            }
        }

        private void mTreeList_ContextMenu_ImportDeviceSettings(object sender, EventArgs e)
        {
            if (this.TreeItemDeviceImportingSettings != null)
            {
                VTreeItemDevice selectedDevice = this.GetSelectedDevice();

                if (selectedDevice != null)
                {
                    this.TreeItemDeviceImportingSettings(sender, new TreeItemDeviceImportingSettingsEventArgs(selectedDevice.Device));
                }
            }
        }

        private void mTreeList_ContextMenu_RemoveDevice(object sender, EventArgs e)
        {
            if (this.TreeItemDeviceRemoving != null)
            {
                VTreeItemDevice selectedDevice = this.GetSelectedDevice();

                if (selectedDevice != null)
                {
                    this.TreeItemDeviceRemoving(sender, new TreeItemDeviceRemovingEventArgs(selectedDevice.Device));
                }
            }
        }

        /// <summary>
        /// No target is passed; the listener reads the selection itself, which PopupMenuShowing has
        /// set to the right-clicked device.
        /// </summary>
        private void mTreeList_ContextMenu_AddMeasurementGroup(object sender, EventArgs e)
        {
            if (this.TreeItemMeasurementGroupAdding != null)
            {
                this.TreeItemMeasurementGroupAdding(sender);
            } 
        }

        /// <summary>
        /// This handler is public, so outside code can start an import the same way the menu entry
        /// does.
        /// </summary>
        public void mTreeList_ContextMenu_ImportMeasurementGroup(object sender, EventArgs e)
        {
            if (this.TreeItemMeasurementGroupImporting != null)
            {
                this.TreeItemMeasurementGroupImporting(sender);
            }
        }

        private void mTreeList_ContextMenu_ExportMeasurementGroup(object sender, EventArgs e)
        {
            if (this.TreeItemMeasurementGroupExporting != null)
            {
                this.TreeItemMeasurementGroupExporting(sender);
            }
        }

        private void mTreeList_ContextMenu_ExportSignalGroup(object sender, EventArgs e)
        {
            if (this.TreeItemSignalGroupExporting != null)
            {
                this.TreeItemSignalGroupExporting(sender);
            }
        }

        private void mTreeList_ContextMenu_RemoveMeasurementGroup(object sender, EventArgs e)
        {
            // The group is found on or above the focused node; a focused device yields no group
            // and nothing is raised.
            if (this.TreeItemMeasurementGroupRemoving != null)
            {
                VTreeItemMeasurementGroup selectedMeasurementGroup = this.GetSelectedMeasurementGroup();

                if (selectedMeasurementGroup != null)
                {
                    this.TreeItemMeasurementGroupRemoving(sender, new TreeItemMeasurementGroupRemovingEventArgs(selectedMeasurementGroup.MeasurementGroup));
                }
            }
        }

        private void mTreeList_ContextMenu_Duplicate(object sender, EventArgs e)
        {
            if (this.TreeItemMeasurementGroupDuplicating != null)
            {
                VTreeItemMeasurementGroup selectedMeasurementGroup = GetSelectedMeasurementGroup();

                if (selectedMeasurementGroup != null)
                {
                    this.TreeItemMeasurementGroupDuplicating(sender, new TreeItemMeasurementGroupDuplicatingEventArgs(selectedMeasurementGroup.MeasurementGroup));
                }
            }
        }

        /// <summary>
        /// Sets Active directly on the focused record instead of raising an event; only devices and
        /// measurement groups react, other records are ignored.
        /// </summary>
        private void mTreeList_ContextMenu_Activate(object sender, EventArgs e)
        {
            TreeListNode focusedNode = this.mTreeList.FocusedNode;

            if (focusedNode != null)
            {
                VTreeItem item = (VTreeItem)this.mTreeList.GetDataRecordByNode(focusedNode);

                if (item is VTreeItemDevice)
                {
                    VTreeItemDevice device = (VTreeItemDevice)item;
                    device.Active = true;
                }
                else if (item is VTreeItemMeasurementGroup)
                {
                    VTreeItemMeasurementGroup measurementGroup = (VTreeItemMeasurementGroup)item;
                    measurementGroup.Active = true;
                }
            }    
        }

        /// <summary>
        /// Only devices can be deactivated here; the measurement group menu has no deactivate
        /// entry.
        /// </summary>
        private void mTreeList_ContextMenu_Deactivate(object sender, EventArgs e)
        {
            TreeListNode focusedNode = this.mTreeList.FocusedNode;

            if (focusedNode != null)
            {
                VTreeItem item = (VTreeItem)this.mTreeList.GetDataRecordByNode(focusedNode);

                if (item is VTreeItemDevice)
                {
                    VTreeItemDevice device = (VTreeItemDevice)item;
                    device.Active = false;
                }
            } 
        }
        #endregion

        /// <summary>
        /// After a reload with nothing focused, focuses the first visible node, which in turn
        /// raises the matching selected event through FocusedNodeChanged.
        /// </summary>
        private void mTreeList_NodesReloaded(object sender, EventArgs e)
        {
            if (this.mTreeList.FocusedNode == null)
            {
                this.mTreeList.FocusedNode = this.mTreeList.GetNodeByVisibleIndex(0);
            }
        }

        public void RefreshDataSource()
        {
            this.mTreeList.RefreshDataSource();
        }

        /// <summary>
        /// Refreshes only the tree; base.Refresh is not called.
        /// </summary>
        public override void Refresh()
        {
            this.mTreeList.Refresh();
        }

        /// <summary>
        /// Rebuilds the nodes from mRootItems while keeping what the user sees: the view state is
        /// saved, ResetBindings makes the tree reload from the list, and the saved state is applied
        /// to the new nodes. BeginUpdate and EndUpdate hold repainting until all of this is done.
        /// </summary>
        public void Reset()
        {
            this.mTreeList.BeginUpdate();

            VTreeListViewStateWithoutKeyID treeListViewState = new VTreeListViewStateWithoutKeyID(this.mTreeList);
            treeListViewState.SaveState();
            // Saving has to happen before this call, since the reload replaces the nodes whose
            // state is being recorded.
            this.mRootItems.ResetBindings();
            treeListViewState.LoadState();

            this.mTreeList.EndUpdate();
        }

        public void BestFitAll()
        {
            this.mTreeList.BestFitColumns();
        }

        #region Event Handlers
        /// <summary>
        /// Moves focus to the node under the pointer on any button press, including the right
        /// button, before Click or the context menu handling runs.
        /// </summary>
        private void mTreeList_MouseDown(object sender, MouseEventArgs e)
        {
            TreeListHitInfo hitInfo = this.mTreeList.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));

            if(hitInfo != null && hitInfo.Node != null)
            {
                // Focus is set when nothing is focused, when another node is focused, or when the
                // hit node does not report itself as focused.
                if (this.mTreeList.FocusedNode == null ||
                    this.mTreeList.FocusedNode != hitInfo.Node ||
                    !this.mTreeList.FocusedNode.Focused)
                {
                    this.mTreeList.FocusedNode = hitInfo.Node;
                }
            } 
        }

        /// <summary>
        /// Implements click-again-to-edit. Example: a first click on node A's name cell sets the
        /// count to 1 and keeps editing off; a second click on the same cell makes it 2, arms
        /// mShowEditor and opens the editor, and the count drops to 1. A click on node B, or on A's
        /// description, starts again at 1.
        /// </summary>
        private void mTreeList_Click(object sender, EventArgs e)
        {
            if(this.mTreeList.FocusedNode == null)
            {
                return;
            }

            // A click while an editor is open is not counted, so it cannot arm a new edit.
            if(this.mTreeList.ActiveEditor != null)
            {
                return;
            }

            // No editing while a measurement is starting.
            if(VXcpConfigurator.IsMeasurementStarting == true)
            {
                return;
            }

            TreeList tree = sender as TreeList;
            
            if (tree == null)
            {
                return;
            }

            // Click carries no coordinates, so the hit test converts the current mouse position to
            // tree coordinates.
            TreeListHitInfo hitInfo = tree.CalcHitInfo(tree.PointToClient(MousePosition));

            // Only clicks on a cell or on the row indent count; clicks on headers, expand buttons
            // or empty space leave the counter and the stored cell unchanged.
            if (hitInfo.HitInfoType == HitInfoType.Cell || 
                hitInfo.HitInfoType == HitInfoType.RowIndent)
            {              
                if((this.mPrevNode == this.mTreeList.FocusedNode) &&
                    (this.mPrevColumn == this.mTreeList.FocusedColumn))
                {
                    this.mClickCount += 1;
                }
                else
                {
                    this.mClickCount = 1;
                }

                this.mPrevNode = this.mTreeList.FocusedNode;
                this.mPrevColumn = this.mTreeList.FocusedColumn;

                if ((this.mClickCount == 2))
                {
                    this.mClickCount = 1;
                    this.mShowEditor = true;
                    this.mTreeList.ShowEditor();                   
                    
                }
                else
                {
                     // Any count other than 2 clears the gate, so an editor the tree tries to open
                     // on its own is cancelled.
                     this.mShowEditor = false;
                }
            }
        }

        /// <summary>
        /// A double click never edits. Outside a measurement it activates a measurement group or
        /// toggles a device; during one it hands a device to XcpSlaveRtAction or activates a group
        /// whose device is not connected.
        /// </summary>
        private void mTreeList_DoubleClick(object sender, EventArgs e)
        {
             // With an editor open, the double click belongs to the editor and is ignored here.
             if(this.mTreeList.ActiveEditor != null)
             {
                 return;
             }

            TreeList tree = sender as TreeList;

            if(tree == null)
            {
                return;
            }

            TreeListHitInfo hitInfo = tree.CalcHitInfo(tree.PointToClient(MousePosition));

            if (VXcpConfigurator.IsMeasurementStarting == false)
            {
               if (hitInfo.HitInfoType == HitInfoType.Cell ||
                    hitInfo.HitInfoType == HitInfoType.RowIndent)
               {
                   // With the count at 0 and this cell stored, the next single click on the same
                   // cell only reaches 1, so a click right after the double click does not open an
                   // editor.
                   this.mShowEditor = false;
                   this.mClickCount = 0;
                   this.mPrevNode = this.mTreeList.FocusedNode;
                   this.mPrevColumn = this.mTreeList.FocusedColumn;

                   if(this.mTreeList.FocusedNode == null)
                   {
                       return;
                   }
                   else
                   {
                       VTreeItem item = (VTreeItem)this.mTreeList.GetDataRecordByNode(this.mTreeList.FocusedNode);

                       VTreeItemMeasurementGroup measurementGroup = item as VTreeItemMeasurementGroup;

                       if(measurementGroup != null)
                       {
                           // Double-clicking a group only activates it; an already active group
                           // stays active.
                           measurementGroup.Active = true;
                           return;
                       }

                       VTreeItemDevice device = item as VTreeItemDevice;

                       if(device != null)
                       {
                           // A device toggles, so a second double click undoes the first.
                           device.Active = (!device.Active);
                           return;
                       }
                   }             
               }
            }

            // This block runs only when the flag is true; the block above returns after acting on
            // a group or device, and otherwise falls through to this check, which is then false.
            if (VXcpConfigurator.IsMeasurementStarting == true)
            {
                if (hitInfo.HitInfoType == HitInfoType.Cell ||
                    hitInfo.HitInfoType == HitInfoType.RowIndent)
                {
                   if(this.mTreeList.FocusedNode == null)
                   {
                       return;
                   }

                   VTreeItem item = (VTreeItem)this.mTreeList.GetDataRecordByNode(this.mTreeList.FocusedNode);

                   VTreeItemDevice device = item as VTreeItemDevice;

                   // Without a listener a device double click falls through and, since a device is
                   // not a group, nothing happens.
                   if (device != null && this.XcpSlaveRtAction != null)
                   {
                       this.XcpSlaveRtAction(device.Device);
                       return;
                   }

                   VTreeItemMeasurementGroup measurementGroup = item as VTreeItemMeasurementGroup;

                   if(measurementGroup != null)
                   {
                       // A group can be activated only while its device is not connected, the same
                       // rule the context menu applies.
                       if(measurementGroup.Device.Connected == false)
                       {
                           measurementGroup.Active = true;
                           return;
                       }
                   }
                }  
            }
        }

        /// <summary>
        /// Gives the open editor an empty WinForms ContextMenu, so right-clicking inside it shows
        /// an empty menu instead of the editor's default one.
        /// </summary>
        private void mTreeList_ShownEditor(object sender, EventArgs e)
        {
            if (this.mTreeList.ActiveEditor != null)
                this.mTreeList.ActiveEditor.ContextMenu = new System.Windows.Forms.ContextMenu();
        }

        /// <summary>
        /// Final gate for every editor the tree tries to open: without mShowEditor it cancels; with
        /// it, it consumes the grant and decides by column.
        /// </summary>
        private void mTreeList_ShowingEditor(object sender, CancelEventArgs e)
        {
            if(this.mShowEditor == false)
            {
                e.Cancel = true;
                return;
            }

            // Clearing both here makes each grant good for one editor and starts the click count
            // over after editing.
            this.mShowEditor = false;
            this.mClickCount = 0;

            // Names are editable for every record except signal groups; a column other than these
            // two leaves e.Cancel as it arrived.
            if (this.mTreeList.FocusedColumn == this.mColName)
            {
                VTreeItem item = (VTreeItem)this.mTreeList.GetDataRecordByNode(this.mTreeList.FocusedNode);

                if (item is VTreeItemSignalGroup)
                {
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = false;
                }
            }
            else if(this.mTreeList.FocusedColumn == this.mColDescription)
            {
                // Descriptions are editable only for measurement groups.
                VTreeItem item = (VTreeItem)this.mTreeList.GetDataRecordByNode(this.mTreeList.FocusedNode);

                VTreeItemMeasurementGroup measurementGroup = item as VTreeItemMeasurementGroup;

                if(measurementGroup != null)
                {
                    e.Cancel = false;
                    return;
                }
                else
                {
                    e.Cancel = true;
                    return;
                }     
            }
        }

        /// <summary>
        /// Bolds the name of active measurement groups and devices and colours the name of invalid
        /// devices red; other columns and other records keep the default appearance.
        /// </summary>
        private void mTreeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            VTreeItem item = (VTreeItem)this.mTreeList.GetDataRecordByNode(e.Node);

            VTreeItemMeasurementGroup measurementGroup = item as VTreeItemMeasurementGroup;

            if (measurementGroup != null)
            {
                if(e.Column == this.mColName)
                {
                    // A new Font is built from the current one; an inactive item reuses the
                    // current style, so its text stays as it was.
                    e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, measurementGroup.Active ? FontStyle.Bold : e.Appearance.Font.Style);
                }              
            }
            else
            {
                VTreeItemDevice device = item as VTreeItemDevice;

                if(device != null )
                {
                    if (e.Column == this.mColName)
                    {
                        e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, device.Active ? FontStyle.Bold : e.Appearance.Font.Style);
                        
                        if(device.Valid == false)
                        {
                            // Red is set in addition to bold, so an active invalid device is both.
                            e.Appearance.ForeColor = Color.Red;
                        }
                    }
                }
            }
        }
        #endregion 

        /// <summary>
        /// Exposes the underlying tree so outside code can work with it directly.
        /// </summary>
        public DevExpress.XtraTreeList.TreeList TreeList
        {
            get
            {
                return this.mTreeList;
            }
        }
        #region TreeView Manager
        /// <summary>
        /// This method adds a device to the view.
        /// </summary>
        /// <param name="device"></param>
        public VTreeItemDevice AddDevice(VTreeItemDevicePresenter device)
        {
            // The new item gets this control and the presenter; the state subscription made here
            // is undone in RemoveDevice and Dispose.
            VTreeItemDevice deviceItem = new VTreeItemDevice(this, device);
            deviceItem.Device.DeviceStateChanged += this.Device_DeviceStateChanged;
            this.mRootItems.Add(deviceItem);

            // The node is looked up by its record right after Add; a null result leaves the node's
            // images and selection untouched.
            TreeListNode deviceNode = VTreeListHelper.Instance.GetNodeByDataRecord(this.mTreeList, deviceItem);

            this.mTreeList.ForceInitialize();

            if (deviceNode != null)
            {
                // Normal and selected image both take the device's state image, so the icon does
                // not change when the node is selected.
                deviceNode.ImageIndex = deviceItem.GetImageIndex();
                deviceNode.SelectImageIndex = deviceNode.ImageIndex;
                deviceNode.Selected = true;

                //It seems that there is a 'bug' in this treeview.
                //if certain columns are hidden, node.Selected = true won't work
                //so, we need to set the focused node to nothing and then set it to our node

                if (!deviceNode.Selected)
                {
                    this.mTreeList.FocusedNode = null;
                    this.mTreeList.FocusedNode = deviceNode;
                }
            }
            
            // The item is returned even when no node was found.
            return deviceItem;
        }

        /// <summary>
        /// This method removes the specified device from the view.
        /// </summary>
        /// <param name="device">The device to remove</param>
        public Boolean RemoveDevice(VDevice device)
        {
            // A null device, or one not shown in the tree, returns false and changes nothing.
            if (device == null)
            {
                return false;
            }

            VTreeItemDevice deviceItem = this.GetTreeItemDevice(device);

            if (deviceItem == null)
            {
                return false;
            }
            // Undoes the subscription from AddDevice before the item leaves the list and is
            // disposed.
            deviceItem.Device.DeviceStateChanged -= this.Device_DeviceStateChanged;
            this.mRootItems.Remove(deviceItem);

            deviceItem.Dispose();
            
            return true;
        }

        /// <summary>
        /// This method returns the selected device
        /// </summary>
        /// <returns></returns>
        public VTreeItemDevice GetSelectedDevice()
        {
            TreeListNode node = this.mTreeList.FocusedNode;

            if (node == null)
            {
                // With nothing focused, falls back to the first root node and marks it selected,
                // so this getter can change the selection as a side effect.
                if (this.mTreeList.Nodes.Count > 0)
                {
                    node = this.mTreeList.Nodes[0];
                    node.Selected = true;
                }
            }

            // Walks from the node up through its parents and returns the first device record, so a
            // focused child node returns the device above it; null if none is found.
            while (node != null)
            {
                VTreeItem item = (VTreeItem)this.mTreeList.GetDataRecordByNode(node);

                if (item is VTreeItemDevice)
                {
                    return (VTreeItemDevice)item;
                }

                node = node.ParentNode;
            }

            return null;
        }

        /// <summary>
        /// This method gets the selected measurement group
        /// </summary>
        /// <returns></returns>
        public VTreeItemMeasurementGroup GetSelectedMeasurementGroup()
        {
            // Unlike GetSelectedDevice there is no fallback: returns null when nothing is focused
            // or when the focused node and its parents hold no measurement group, as on a device
            // node.
            TreeListNode node = this.mTreeList.FocusedNode;

            while (node != null)
            {
                VTreeItem item = (VTreeItem)this.mTreeList.GetDataRecordByNode(node);

                if (item is VTreeItemMeasurementGroup)
                {
                    return (VTreeItemMeasurementGroup)item;
                }

                node = node.ParentNode;
            }

            return null;
        }

        /// <summary>
        /// This method gets the selected signal group
        /// </summary>
        /// <returns></returns>
        public VTreeItemSignalGroup GetSelectedSignalGroup()
        {
            // Same upward search for a signal group; a focused measurement group or device yields
            // null.
            TreeListNode node = this.mTreeList.FocusedNode;

            while (node != null)
            {
                VTreeItem item = (VTreeItem)this.mTreeList.GetDataRecordByNode(node);

                if (item is VTreeItemSignalGroup)
                {
                    return (VTreeItemSignalGroup)item;
                }

                node = node.ParentNode;
            }

            return null;
        }

        /// <summary>
        /// This method retrieves a tree item for the 
        /// specified device object.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        private VTreeItemDevice GetTreeItemDevice(VDevice device)
        {
            // Scans the root list comparing with ==; returns null when the device is not shown.
            foreach (VTreeItemDevice deviceItem in this.mRootItems)
            {
                if (deviceItem.Device == device)
                {
                    return deviceItem;
                }
            }

            return null;
        }

        /// <summary>
        /// This method returns true, if a device is currently selected, otherwhise false.
        /// </summary>
        /// <returns></returns>
        public Boolean IsDeviceSelected()
        {
            TreeListNode focusedNode = this.mTreeList.FocusedNode;

            if (focusedNode == null)
            {
                return false;
            }

            // True only when the focused node itself is a device; a group under a device gives
            // false, unlike GetSelectedDevice.
            Object dataRecord = this.mTreeList.GetDataRecordByNode(focusedNode);
            
            return (dataRecord is VTreeItemDevice);
        }
        #endregion

        /// <summary>
        /// Runs on a device's DeviceStateChanged and refreshes the image of that device's node so
        /// its icon follows the new state.
        /// </summary>
        private void Device_DeviceStateChanged(VDevice device)
        {
            VTreeItemDevice deviceTreeItem = this.GetTreeItemDevice(device);

            // Devices no longer in the root list are ignored.
            if (deviceTreeItem == null)
            {
                return;
            }

            TreeListNode deviceNode = VTreeListHelper.Instance.GetNodeByDataRecord(this.mTreeList, deviceTreeItem);

            if (deviceNode != null)
            {
                deviceNode.ImageIndex = deviceTreeItem.GetImageIndex();
                deviceNode.SelectImageIndex = deviceNode.ImageIndex;
            }
        }

        /// <summary>
        /// Supplies the image the tree draws: groups and signal groups use their expanded or
        /// default index by the node's state, devices their state image; any other record leaves
        /// the tree's own value.
        /// </summary>
        private void mTreeList_GetSelectImage(object sender, GetSelectImageEventArgs e)
        {
            VTreeItem item = (VTreeItem)this.mTreeList.GetDataRecordByNode(e.Node);

            if (item is VTreeItemSignalGroup || item is VTreeItemMeasurementGroup)
            {
                if (e.Node.Expanded)
                {
                    e.NodeImageIndex = item.ExpandedImageIndex;
                }
                else
                {
                    e.NodeImageIndex = item.DefaultImageIndex;
                }
            }
            else if(item is VTreeItemDevice)
            {
                e.NodeImageIndex = ((VTreeItemDevice)item).GetImageIndex();
            }
        }

        /// <summary>
        /// Stores the expanded image on group and signal group nodes, matching what GetSelectImage
        /// supplies for them.
        /// </summary>
        private void mTreeList_AfterExpand(object sender, NodeEventArgs e)
        {
            VTreeItem item = (VTreeItem)this.mTreeList.GetDataRecordByNode(e.Node);

            if (item is VTreeItemSignalGroup || item is VTreeItemMeasurementGroup)
            {
                if (e.Node.Expanded)
                {
                    e.Node.ImageIndex = item.ExpandedImageIndex;
                    e.Node.SelectImageIndex = item.ExpandedImageIndex;
                }
            }
        }

        /// <summary>
        /// Stores the default image on collapse, the counterpart of AfterExpand.
        /// </summary>
        private void mTreeList_AfterCollapse(object sender, NodeEventArgs e)
        {
            VTreeItem item = (VTreeItem)this.mTreeList.GetDataRecordByNode(e.Node);

            if (item is VTreeItemSignalGroup || item is VTreeItemMeasurementGroup)
            {
                if (!e.Node.Expanded)
                {
                    e.Node.ImageIndex = item.DefaultImageIndex;
                    e.Node.SelectImageIndex = item.DefaultImageIndex;
                }
            }
        }

        /// <summary>
        /// Turns focus changes into one of three selected events; when focus is cleared, nothing is
        /// raised.
        /// </summary>
        private void mTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if(e.Node == null)
            {
                return;
            }
            VTreeItem item = (VTreeItem)this.mTreeList.GetDataRecordByNode(e.Node);

            if (item is VTreeItemDevice)
            {
                VTreeItemDevice itemDevice = (VTreeItemDevice)item;

                if (this.TreeItemDeviceSelected != null)
                {
                    this.TreeItemDeviceSelected(this, new TreeItemDeviceSelectedEventArgs(itemDevice.Device));
                }
            }
            else if (item is VTreeItemMeasurementGroup)
            {
                VTreeItemMeasurementGroup itemGroup = (VTreeItemMeasurementGroup)item;

                if (this.TreeItemMeasurementGroupSelected != null)
                {
                    // The args carry the group and the item's signal presenter list.
                    this.TreeItemMeasurementGroupSelected(this, new TreeItemMeasurementGroupSelectedEventArgs(itemGroup.MeasurementGroup, itemGroup.SignalPresenterList));
                }
            }
            else if (item is VTreeItemSignalGroup)
            {
                VTreeItemSignalGroup itemSignalGroup = (VTreeItemSignalGroup)item;

                if (this.TreeItemSignalGroupSelected != null)
                {
                    // The args carry the owning measurement group, the signal group instance and
                    // the item's signal presenter list.
                    this.TreeItemSignalGroupSelected(this, new TreeItemSignalGroupSelectedEventArgs(itemSignalGroup.MeasurementGroup ,itemSignalGroup.SignalGroupInstance, itemSignalGroup.SignalPresenterList));
                }
            }
        }

        /// <summary>
        /// When the description column is visible at any position other than second, puts name
        /// first and description second and refits the widths. Example: description dragged to
        /// index 0, so 0 ≠ 1, name is set to 0 and description to 1. If this raises ColumnChanged
        /// again, VisibleIndex is then 1 and the condition is false.
        /// </summary>
        private void mTreeList_ColumnChanged(object sender, ColumnChangedEventArgs e)
        {
            if((e.Column == this.mColDescription) &&
                (e.Column.Visible == true) &&
                (e.Column.VisibleIndex != 1))
            {
                this.ColName.VisibleIndex = 0;
                this.mColDescription.VisibleIndex = 1;
                this.BestFitAll();
            }
        }

        private void mTreeList_KeyDown(object sender, KeyEventArgs e)
        {
            // e.Control is true whatever other modifiers are held, so Ctrl+Shift+F also requests a
            // search.
            if(e.Control == true)
            {
                if (e.KeyCode == Keys.F)
                {
                    if (this.TreeControlSearchRequested != null)
                    {
                        this.TreeControlSearchRequested(this);
                    }
                }
            }
        }

        #region IControlFocusClient Members
        /// <summary>
        /// Explicit interface events forward subscriptions to the control's own Enter and Leave, so
        /// a focus client sees this control's focus changes.
        /// </summary>
        event EventHandler IControlFocusClient.Enter
        {
            add
            {
                this.Enter += value;
            }
            remove
            {
                this.Enter -= value;
            }
        }

        event EventHandler IControlFocusClient.Leave
        {
            add
            {
                this.Leave += value;
            }
            remove
            {
                this.Leave -= value;
            }
        }
        #endregion

        #region Delegates
        public delegate void TreeItemDeviceSelectedHandler(object sender, TreeItemDeviceSelectedEventArgs e);
        public delegate void TreeItemMeasurementGroupSelectedHandler(object sender, TreeItemMeasurementGroupSelectedEventArgs e);
        public delegate void TreeItemSignalGroupSelectedHandler(object sender, TreeItemSignalGroupSelectedEventArgs e);
        /// <summary>
        /// Takes only the device, unlike the other delegates, which also take a sender.
        /// </summary>
        public delegate void XcpSlaveRtActionHandler(VDevice device);
        public delegate void TreeItemDeviceRemovingHandler(object sender, TreeItemDeviceRemovingEventArgs e);
        public delegate void TreeItemDeviceResettingHandler(object sender, TreeItemDeviceResettingEventArgs e);
        public delegate void TreeItemDeviceImportingSettingsHandler(object sender, TreeItemDeviceImportingSettingsEventArgs e);
        /// <summary>
        /// These sender-only delegates carry no item; listeners read the selection from this
        /// control.
        /// </summary>
        public delegate void TreeItemMeasurementGroupAddingHandler(object sender);
        public delegate void TreeItemMeasurementGroupImportingHandler(object sender);
        public delegate void TreeItemMeasurementGroupExportingHandler(object sender);
        public delegate void TreeItemSignalGroupExportingHandler(object sender);
        public delegate void TreeItemMeasurementGroupRemovingHandler(object sender, TreeItemMeasurementGroupRemovingEventArgs e);
        public delegate void TreeItemMeasurementGroupDuplicatingHandler(object sender, TreeItemMeasurementGroupDuplicatingEventArgs e);
        public delegate void TreeControlSearchRequestedHandler(object sender);
        #endregion  
    }
}
