/*
 * Drives a DevExpress TreeList that shows the VT system as a root node, optional rack nodes, and
 * then modules with their channels. It turns user actions on the tree into calls on the channel
 * state manager. SetControl must run first to attach the tree and its handlers. SetVTSInfo then
 * builds a flat BindingList of items, each holding a parent reference, and binds it as the data
 * source. The accepted selection is cached in mLastSelectedObject, saved to the GUI settings and
 * raised through OnSelectionChanged. Right-clicks open one of two context menus whose entries are
 * enabled from the current selection, and every channel state change recomputes all node icons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Vector.Common.DevExpress;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controllers.TreeView
{
    /// <summary>
    /// Holds no tree until SetControl runs, and every method that touches mTreeView relies on it
    /// having been set.
    /// </summary>
    public class TreeViewController : BaseController
    {
        #region Events

        /// <summary>
        /// Receives the Name of the selected item, the same string that is kept in
        /// mLastSelectedObject.
        /// </summary>
        public delegate void SelectionChangedEventHandler(string selectedObject);

        /// <summary>
        /// Raised after each accepted selection change, including the ones that
        /// ReselectLastSelectedElement triggers itself.
        /// </summary>
        public event SelectionChangedEventHandler OnSelectionChanged;

        #endregion

        #region Members

        /// <summary>
        /// Supplies the channel states and receives every context-menu action. Its change event
        /// causes the icons to be refreshed.
        /// </summary>
        private readonly IChannelStateManager mChannelService;

        /// <summary>
        /// Menu shown when a right-click leaves at least one node selected.
        /// </summary>
        private readonly TreeViewNodeContextMenu mContextMenuNode;

        /// <summary>
        /// Menu shown when a right-click leaves the selection empty. It only offers expand all and
        /// collapse all.
        /// </summary>
        private readonly TreeViewContextMenu mContextMenuTree;

        /// <summary>
        /// Keeps the last selected node name and the top visible row between sessions.
        /// </summary>
        private readonly GuiSettingsProvider mGuiSettingsProvider;

        /// <summary>
        /// Flat list bound to the tree. SetVTSInfo replaces it, and UpdateTreeViewIcons walks it.
        /// </summary>
        private BindingList<ITreeListItem> mDataList;

        /// <summary>
        /// Name of the last accepted selection. It stays empty until a selection happens or
        /// ReselectLastSelectedElement loads it from the settings.
        /// </summary>
        private string mLastSelectedObject = "";

        /// <summary>
        /// True while SetVTSInfo rebuilds the tree, so that focus changes during the rebuild are
        /// not treated as user selections.
        /// </summary>
        private bool mSupressEvents;

        /// <summary>
        /// Created in SetControl. It sets up the appearance and receives the tree's mouse events.
        /// </summary>
        private XtraTreeListGeneralService mTreeListService;

        private DevExpress.XtraTreeList.TreeList mTreeView;
        #endregion

        #region Methods

        /// <summary>
        /// Connects every context-menu entry to its handler and subscribes to channel state
        /// changes. The tree itself is attached later, by SetControl.
        /// </summary>
        public TreeViewController(IChannelStateManager channelService, GuiSettingsProvider guiSettings)
        {
            this.mGuiSettingsProvider = guiSettings;
            this.mContextMenuNode = new TreeViewNodeContextMenu();
            this.mContextMenuNode.OnSave += this.OnContextMenuSaveStates;
            this.mContextMenuNode.OnApplyStartState += this.OnContextMenuApplyStartStates;
            this.mContextMenuNode.OnApplyDefaultState += this.OnContextMenuApplyDefaultStates;
            this.mContextMenuNode.OnEnable += this.OnContextMenuEnableStates;
            this.mContextMenuNode.OnDisable += this.OnContextMenuDisableStates;
            this.mContextMenuNode.OnDelete += this.OnContextMenuDeleteStates;
            this.mContextMenuNode.OnCopy += this.OnContextMenuCopyState;
            this.mContextMenuNode.OnPaste += this.OnContextMenuPasteState;
            this.mContextMenuNode.OnExpand += this.OnContextMenuExpand;
            this.mContextMenuNode.OnCollapse += this.OnContextMenuCollapse;

            this.mContextMenuTree = new TreeViewContextMenu();
            this.mContextMenuTree.OnExpandAll += this.OnContextMenuExpandAll;
            this.mContextMenuTree.OnCollapseAll += this.OnContextMenuCollapseAll;

            this.mChannelService = channelService;
            this.mChannelService.OnChannelStateChanged += this.ChannelStateManager_OnChannelStateChanged;
        }

        /// <summary>
        /// Appends hardware hints to a module name. For example, "M1" with FPGA and offline becomes
        /// "M1 (FPGA, Offline)", offline alone gives "M1 (Offline)", and FPGA alone gives "M1
        /// (FPGA)".
        /// </summary>
        private static string BuildModuleDisplayName(string baseName, bool hasFpga, bool isOffline)
        {
            if ((hasFpga) && (isOffline))
            {
                return baseName + " (FPGA, Offline)";
            }

            if (isOffline)
            {
                return baseName + " (Offline)";
            }

            return hasFpga ? baseName + " (FPGA)" : baseName;
        }

        private void ChannelStateManager_OnChannelStateChanged(object sender, EventArgs e)
        {
            this.UpdateTreeViewIcons();
        }

        /// <summary>
        /// Maps a name's state to an icon index. The result is 5 when no state exists and 0 for a
        /// default state. A disabled state gives 1, or 3 when modified; any other state gives 2, or
        /// 4 when modified. The default check runs first, so a default state never shows as
        /// disabled or modified.
        /// </summary>
        private int GetImageIndexForChannel(string channelName)
        {
            bool modified = this.mChannelService.IsChannelStateModified(channelName);
            IChannelState channelState = this.mChannelService.GetChannelState(channelName);

            if (channelState == null)
            {
                return 5;
            }

            if (channelState.IsDefaultState)
            {
                return 0;
            }

            if (channelState.IsStateDisabled)
            {
                return modified ? 3 : 1;
            }

            return modified ? 4 : 2;
        }

        /// <summary>
        /// Collects item names in selection order. Every selected node is cast to an ITreeListItem
        /// record.
        /// </summary>
        private List<string> GetSelectedNodeNames()
        {
            List<string> selects = new List<string>();
            foreach (TreeListNode node in this.mTreeView.Selection)
            {
                selects.Add(((ITreeListItem)this.mTreeView.GetDataRecordByNode(node)).Name);
            }

            return selects;
        }

        /// <summary>
        /// Returns the cached name rather than reading the tree again.
        /// </summary>
        public string GetSelectedObjectName()
        {
            return this.mLastSelectedObject;
        }

        private void OnContextMenuApplyDefaultStates(object sender, EventArgs e)
        {
            this.mChannelService.ApplyDefaultStates(this.GetSelectedNodeNames());
        }

        private void OnContextMenuApplyStartStates(object sender, EventArgs e)
        {
            this.mChannelService.ApplyStartStates(this.GetSelectedNodeNames());
        }

        /// <summary>
        /// Selecting the root collapses all of its descendants but leaves the root itself expanded,
        /// so the first level stays visible.
        /// </summary>
        private void OnContextMenuCollapse(object sender, EventArgs e)
        {
            foreach (object item in this.mTreeView.Selection)
            {
                if (item is TreeListNode node)
                {
                    if (node == this.mTreeView.Nodes[0])
                    {
                        this.OnContextMenuCollapseAll(null, null);
                    }
                    else
                    {
                        SetExpandedRecursivly(node, false);
                    }
                }
            }
        }

        /// <summary>
        /// Starts below the root, so the root's children stay listed.
        /// </summary>
        private void OnContextMenuCollapseAll(object sender, EventArgs e)
        {
            foreach (TreeListNode node in this.mTreeView.Nodes[0].Nodes)
            {
                SetExpandedRecursivly(node, false);
            }
        }

        /// <summary>
        /// Copies only the last selected item, while paste applies to the whole selection.
        /// </summary>
        private void OnContextMenuCopyState(object sender, EventArgs e)
        {
            this.mChannelService.CopyChannelState(this.mLastSelectedObject);
        }

        private void OnContextMenuDeleteStates(object sender, EventArgs e)
        {
            this.mChannelService.DeleteStartStates(this.GetSelectedNodeNames());
        }

        private void OnContextMenuDisableStates(object sender, EventArgs e)
        {
            this.mChannelService.SetStatesEnabled(this.GetSelectedNodeNames(), false);
        }

        private void OnContextMenuEnableStates(object sender, EventArgs e)
        {
            this.mChannelService.SetStatesEnabled(this.GetSelectedNodeNames(), true);
        }

        private void OnContextMenuExpand(object sender, EventArgs e)
        {
            foreach (object item in this.mTreeView.Selection)
            {
                if (item is TreeListNode node)
                {
                    if (node == this.mTreeView.Nodes[0])
                    {
                        this.OnContextMenuExpandAll(null, null);
                    }
                    else
                    {
                        SetExpandedRecursivly(node, true);
                    }
                }
            }
        }

        private void OnContextMenuExpandAll(object sender, EventArgs e)
        {
            foreach (TreeListNode node in this.mTreeView.Nodes[0].Nodes)
            {
                SetExpandedRecursivly(node, true);
            }
        }

        private void OnContextMenuPasteState(object sender, EventArgs e)
        {
            this.mChannelService.PasteChannelState(this.GetSelectedNodeNames());
        }

        private void OnContextMenuSaveStates(object sender, EventArgs e)
        {
            this.mChannelService.SaveStates(this.GetSelectedNodeNames());
        }

        /// <summary>
        /// Only offline items get the disabled text color. The exact color also depends on whether
        /// the node is selected and whether the tree has focus.
        /// </summary>
        private void OnMTreeViewNodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            if ((this.mTreeView.GetDataRecordByNode(e.Node) is ITreeListItem chInfo) && (chInfo.IsOffline))
            {
                e.Appearance.ForeColor = TreeColors.GetDisabledNodeTextColor(e.Node.Selected, this.mTreeView.Focused);
            }
        }

        /// <summary>
        /// Left and Right collapse or expand every selected node together with all of its
        /// descendants.
        /// </summary>
        private void OnTreeViewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                this.OnContextMenuCollapse(null, null);
            }

            if (e.KeyCode == Keys.Right)
            {
                this.OnContextMenuExpand(null, null);
            }
        }

        /// <summary>
        /// Restores a selection after a rebuild or at start-up. If no name is cached, it falls back
        /// to the name saved in settings, and it restores the saved scroll position. It then
        /// selects the matching node, or else the root's first child, or the root when it has no
        /// children. mTreeView_AfterSelect is called directly so the cache, the settings and
        /// OnSelectionChanged stay in step even when focus did not change.
        /// </summary>
        public void ReselectLastSelectedElement()
        {
            try
            {
                if (string.IsNullOrEmpty(this.mLastSelectedObject))
                {
                    this.mLastSelectedObject = this.mGuiSettingsProvider.LastSelectedTreeNode;
                }

                this.mTreeView.TopVisibleNodeIndex = this.mGuiSettingsProvider.LastTreeNodeTopIndex;
                TreeListNode selectedNode = this.mTreeView.FindNodeByFieldValue("Name", this.mLastSelectedObject);

                if (selectedNode != null)
                {
                    // Clearing first leaves exactly this one node selected.
                    this.mTreeView.Selection.Clear();
                    this.mTreeView.FocusedNode = selectedNode;
                    this.mTreeView.Selection.Set(selectedNode);
                    this.mTreeView_AfterSelect(this.mTreeView, null);
                }
                else
                {
                    if (this.mTreeView.Nodes.Count > 0)
                    {
                        TreeListNode root = this.mTreeView.Nodes[0];
                        this.mTreeView.Selection.Clear();
                        this.mTreeView.FocusedNode = root.Nodes.Count > 0 ? root.Nodes[0] : root;
                        this.mTreeView.Selection.Set(this.mTreeView.FocusedNode);
                        this.mTreeView_AfterSelect(this.mTreeView, null);
                    }
                }
            }
            catch (NotSupportedException)
            {
                //nothing to do
            }
        }

        /// <summary>
        /// Selects the node whose Name matches and scrolls it into view. The previous selection is
        /// cleared even when no node matches. It sets Selected without assigning FocusedNode.
        /// </summary>
        public void SelectByName(string name)
        {
            this.mTreeView.Selection.Clear();
            TreeListNode node = this.mTreeView.FindNodeByFieldValue("Name", name);

            if (node != null)
            {
                this.mTreeView.MakeNodeVisible(node);
                node.Selected = true;
            }

            this.Refresh();
        }

        /// <summary>
        /// Must run before any other method that uses the tree. Each remove-then-add pair keeps
        /// that handler from being attached twice if the control is set again.
        /// </summary>
        public void SetControl(DevExpress.XtraTreeList.TreeList treeView)
        {
            this.mTreeView = treeView;
            this.mTreeListService = new XtraTreeListGeneralService(this.mTreeView);
            this.mTreeListService.InitAppearance();
            this.mTreeView.FocusedNodeChanged -= this.mTreeView_AfterSelect;
            this.mTreeView.FocusedNodeChanged += this.mTreeView_AfterSelect;
            this.mTreeView.MouseDown -= this.mTreeView_MouseDown;
            this.mTreeView.MouseDown += this.mTreeView_MouseDown;
            this.mTreeView.MouseUp -= this.mTreeView_MouseUp;
            this.mTreeView.MouseUp += this.mTreeView_MouseUp;
            this.mTreeView.KeyDown += this.OnTreeViewKeyDown;
            this.mTreeView.NodeCellStyle += this.OnMTreeViewNodeCellStyle;
        }

        /// <summary>
        /// Works depth-first, setting the node itself before its children.
        /// </summary>
        private static void SetExpandedRecursivly(TreeListNode root, bool expanded)
        {
            root.Expanded = expanded;
            foreach (TreeListNode child in root.Nodes)
            {
                SetExpandedRecursivly(child, expanded);
            }
        }

        /// <summary>
        /// Rebuilds the whole tree from vtsInfo, and does nothing when no tree is attached or
        /// vtsInfo is null. The state manager saves the tree's state before the nodes are cleared
        /// and restores it at the very end.
        /// </summary>
        public void SetVTSInfo(VTSystemInfo vtsInfo)
        {
            if ((this.mTreeView == null) || (vtsInfo == null))
            {
                return;
            }

            TreeViewStateManager stateManager = new TreeViewStateManager(this.mTreeView);

            stateManager.SaveState();
            // Set before BeginUpdate and cleared only after binding, so mTreeView_AfterSelect
            // ignores focus changes caused by Nodes.Clear or by the new data source.
            this.mSupressEvents = true;

            this.mTreeView.BeginUpdate();
            this.mTreeView.Nodes.Clear();

            this.mDataList = new BindingList<ITreeListItem>();

            // The root uses the fixed root-node string as both its name and its caption, and it
            // has no parent.
            TreeListItem rootNode = new TreeListItem(FixStrings.VTSRootNode, FixStrings.VTSRootNode, 5,
                                                     null, false);
            this.mDataList.Add(rootNode);

            List<TreeListItem> rackNodes = new List<TreeListItem>();
            // Rack nodes exist only when there is more than one rack. For example, two racks give
            // "Rack 1" and "Rack 2" under the root, and each module's rack index from the rack
            // database picks its parent among them.
            if (SingletonBase<RackDatabase>.Instance.RackInfo.GetNumberOfRacks() > 1)
            {
                for (int i = 0; i < SingletonBase<RackDatabase>.Instance.RackInfo.GetNumberOfRacks(); i++)
                {
                    string name = GeneralStrings.Rack + " " + (i + 1);
                    TreeListItem n = new TreeListItem(name, name, 5, rootNode, false);
                    rackNodes.Add(n);
                    this.mDataList.Add(n);
                }
            }

            bool needsRackNode = SingletonBase<RackDatabase>.Instance.RackInfo.GetNumberOfRacks() > 1;

            foreach (VTModuleInfo md in vtsInfo.Modules)
            {
                // With one rack or none, modules hang directly under the root.
                TreeListItem parentNode = needsRackNode ?
                                              rackNodes[SingletonBase<RackDatabase>.Instance.RackInfo.GetRackIndexOfModule(md.Name)] :
                                              rootNode;
                string moduleDisplayName = BuildModuleDisplayName(md.Name, md.HasUserFPGA, md.IsOffline);

                // The module's icon comes from a state lookup by the module's own name.
                TreeListItem moduleNode = new TreeListItem(md.Name, moduleDisplayName,
                                                           this.GetImageIndexForChannel(md.Name), parentNode, false)
                { IsOffline = md.IsOffline };

                foreach (VTChannelInfo ch in md.Channels)
                {
                    // The mapped bus channel is shown in brackets only for online modules. For
                    // example, "Ch1" mapped to "CAN1" becomes "Ch1 (CAN1)", while offline modules
                    // show only the channel name.
                    string nodeSuffix = string.IsNullOrEmpty(ch.MappedBusChannel) || moduleNode.IsOffline ?
                                            ch.Name :
                                            ch.Name + " (" + ch.MappedBusChannel + ")";
                    TreeListItem node = new TreeListItem(ch.Name, nodeSuffix,
                                                         this.GetImageIndexForChannel(ch.Name), moduleNode, false)
                    { IsOffline = md.IsOffline };

                    this.mDataList.Add(node);
                }

                // The module item is added after its channel items, which already name it as their
                // parent.
                this.mDataList.Add(moduleNode);
            }

            // Binds the list and expands everything. BestFitColumns then sizes the columns to the
            // new captions.
            this.mTreeView.DataSource = this.mDataList;
            this.mTreeView.ExpandAll();
            this.mTreeView.EndUpdate();
            this.mTreeView.BestFitColumns();
            this.mSupressEvents = false;

            // Icons are computed again once the list is bound, overwriting the indexes given at
            // construction.
            this.UpdateTreeViewIcons();
            stateManager.RestoreState();
        }

        /// <summary>
        /// Sets the node menu for the current selection by disabling every entry first and then
        /// enabling each one by its own rule. The root counts as both expanded and collapsed so
        /// both entries stay available, while leaf nodes count as neither. Copy is enabled only for
        /// a single selection whose state exists and is not default, and only while the inherited
        /// IsOffline is true.
        /// </summary>
        private void UpdateContextMenuNode(List<string> selectedItems)
        {
            int numberOfSelectedItems = selectedItems.Count;
            IChannelState singleSelection =
                selectedItems.Count > 0 ? this.mChannelService.GetChannelState(selectedItems[0]) : null;

            bool hasCollapsed = false;
            bool hasExpanded = false;
            foreach (TreeListNode node in this.mTreeView.Selection)
            {
                if (node == this.mTreeView.Nodes[0])
                {
                    hasCollapsed = hasExpanded = true;
                }
                else if (!node.Expanded && node.Nodes.Count > 0)
                {
                    hasCollapsed = true;
                }
                else if (node.Expanded && node.Nodes.Count > 0)
                {
                    hasExpanded = true;
                }
            }

            // Each count queries the manager with a freshly built list of selected names.
            int numDisabledStates = this.mChannelService.GetNumDisabledStatesInSelection(this.GetSelectedNodeNames());
            int numEnabledStates = this.mChannelService.GetNumEnabledStatesInSelection(this.GetSelectedNodeNames());

            // With no selection, the menu texts are left as they were.
            if (numberOfSelectedItems == 1)
            {
                this.mContextMenuNode.SetSingleSelectionTexts();
            }
            else if (numberOfSelectedItems > 1)
            {
                this.mContextMenuNode.SetMultiSelectionTexts();
            }

            this.mContextMenuNode.SetAllItemsEnabled(false);

            if ((numberOfSelectedItems == 1) && (singleSelection != null) && (!singleSelection.IsDefaultState) &&
                (this.IsOffline))
            {
                this.mContextMenuNode.EnableCopy = true;
            }

            this.mContextMenuNode.EnableExpand = hasCollapsed;
            this.mContextMenuNode.EnableCollapse = hasExpanded;
            this.mContextMenuNode.EnablePaste = this.mChannelService.CanPasteChannelState(selectedItems);
            this.mContextMenuNode.EnableSave = this.mChannelService.CanSaveChannelStates(selectedItems);
            this.mContextMenuNode.EnableEnable = numDisabledStates > 0;
            this.mContextMenuNode.EnableDisable = numEnabledStates > 0;
            this.mContextMenuNode.EnableApplyStartState = this.mChannelService.CanApplyStartStates(selectedItems);
            this.mContextMenuNode.EnableApplyDefaultState = this.mChannelService.CanApplyDefaultStates(selectedItems);
            this.mContextMenuNode.EnableDelete = this.mChannelService.CanDeleteStartStates(selectedItems);
        }

        /// <summary>
        /// The tree menu has no rules that depend on the selection.
        /// </summary>
        private void UpdateContextMenuTree()
        {
            this.mContextMenuTree.SetAllItemsEnabled(true);
        }

        /// <summary>
        /// Recomputes each bound item's icon from the channel service and repaints the tree. It
        /// runs after a rebuild and on every channel state change.
        /// </summary>
        private void UpdateTreeViewIcons()
        {
            foreach (ITreeListItem node in this.mDataList)
            {
                node.SetImageByIndex(this.GetImageIndexForChannel(node.Name));
            }

            this.mTreeView.Refresh();
        }

        /// <summary>
        /// Handles FocusedNodeChanged and the direct calls from ReselectLastSelectedElement. It
        /// returns early during a rebuild, for a sender that is not a TreeList, for an empty
        /// selection, or when the first selected record is not an ITreeListItem. Otherwise it
        /// caches that item's name, saves the name and the scroll position when the tree has nodes,
        /// and raises OnSelectionChanged.
        /// </summary>
        private void mTreeView_AfterSelect(object sender, EventArgs e)
        {
            if (this.mSupressEvents)
            {
                return;
            }

            if (!(sender is DevExpress.XtraTreeList.TreeList tree))
            {
                return;
            }

            if (tree.Selection.Count < 1)
            {
                return;
            }

            object node = tree.GetDataRecordByNode(tree.Selection[0]);
            if (!(node is ITreeListItem chInfo))
            {
                return;
            }

            this.mLastSelectedObject = chInfo.Name;
            if (this.mTreeView.Nodes.Count > 0)
            {
                this.mGuiSettingsProvider.LastSelectedTreeNode = this.mLastSelectedObject;
                this.mGuiSettingsProvider.LastTreeNodeTopIndex = this.mTreeView.TopVisibleNodeIndex;
            }

            this.OnSelectionChanged(this.mLastSelectedObject);
        }

        /// <summary>
        /// A click on empty space clears the selection. A right-click on a node outside the
        /// selection focuses that node. A right-click inside the selection keeps the whole
        /// selection, so the menu acts on all of it.
        /// </summary>
        private void mTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            TreeListHitInfo hitInfo = this.mTreeView.CalcHitInfo(e.Location);

            if (hitInfo.Node == null)
            {
                this.mTreeView.Selection.Clear();
            }
            else if ((e.Button == MouseButtons.Right) && (!this.mTreeView.Selection.Contains(hitInfo.Node)))
            {
                this.mTreeView.SetFocusedNode(hitInfo.Node);
            }

            // The menu is chosen by whether anything is selected, and every mouse-down is still
            // passed on to the tree list service afterwards.
            if (e.Button == MouseButtons.Right)
            {
                List<string> selection = this.GetSelectedNodeNames();
                if (selection.Count == 0)
                {
                    this.UpdateContextMenuTree();
                    this.mContextMenuTree.Show(this.mTreeView, e.Location);
                }
                else
                {
                    this.UpdateContextMenuNode(selection);
                    this.mContextMenuNode.Show(this.mTreeView, e.Location);
                }
            }

            this.mTreeListService.MouseDown(e);
        }

        /// <summary>
        /// Passes the event on so the tree list service sees the release as well as the press.
        /// </summary>
        private void mTreeView_MouseUp(object sender, MouseEventArgs e)
        {
            this.mTreeListService.MouseUp(e);
        }
        #endregion
    }
}
