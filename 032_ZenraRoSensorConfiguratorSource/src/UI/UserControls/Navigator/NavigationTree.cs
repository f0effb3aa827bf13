/*
 * A DevExpress TreeList that shows a sensor configuration as a tree of TreeListItem records, bound
 * through a BindingList built from a SensorConfig. It turns user actions into calls on an
 * INavigatorService: edits, deletes, copy, paste, drag-drop and context menus.
 * RecreateNodesFromConfig swaps in a new item list. Around that swap it keeps each node's
 * expansion state, keyed by its "::"-joined fully qualified name, and the focused node as a path
 * of child indices. When a node's DisplayName is edited, its postfix is removed for the edit and
 * put back afterwards. While the test server runs, an endpoint exposes copy, paste, node listing
 * and drag-drop by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using JaldaNex.TestAPI.Server;
using ZenraRo.SensorConfigurator.Resources.Images;
using ZenraRo.SensorConfigurator.Source.Configuration;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.UI.UserControls.Navigator.Items;
using ZenraRo.SensorConfigurator.Source.UI.UserControls.Navigator.Support;
using Vector.Common.DevExpress;

namespace ZenraRo.SensorConfigurator.Source.UI.UserControls.Navigator
{
    internal class NavigationTree : TreeList
    {
        /// <summary>
        /// Stays null unless the test server was already running when InitEndpoint last ran.
        /// </summary>
        private NavTreeEndpoint mTestEndpoint;

        public void InitEndpoint()
        {
            // The constructor calls this once. If the server starts later, no endpoint exists
            // unless InitEndpoint is called again.
            if (TestServer.Instance.IsRunning == false)
            {
                return;
            }

            // Copy and Paste reuse the same paths as Ctrl+C and Ctrl+V. GetItems returns the
            // pre-order list of fully qualified names from SerializeNodes.
            mTestEndpoint = new NavTreeEndpoint("SensorConfigDialog.NavTree", this)
            {
                Copy = CopyCurrentItem,
                Paste = PasteOnCurrentItem,
                GetItems = SerializeNodes,
                DragDrop = (string from, string to) =>
                {
                    // Matching uses the plain name without postfix, not the fully qualified one.
                    // If several items share a name, the first one in mItems wins for both source
                    // and destination.
                    var source = mItems.FirstOrDefault(i => i.DisplayNameWithoutPostfix == from);
                    var dest = mItems.FirstOrDefault(i => i.DisplayNameWithoutPostfix == to);
                    if (source == null) throw new Exception("Source item not found");
                    if (dest == null) throw new Exception("Destination item not found");
                    // Only the single source item is moved, even when several nodes are selected
                    // in the UI.
                    var foo = new List<ConfigItem> { source.ConfigItem };
                    NavigatorService.DoDragDrop(foo, dest.ConfigItem, false);
                },
            };
        }



        #region public events

        /// <summary>
        /// Raised from the SelectionChanged handler with the selected TreeListItems. It is
        /// suppressed while mUpdateLock is set.
        /// </summary>
        public event Action<List<TreeListItem>> SelectedItemsChanged;
        #endregion

        #region public properties

        /// <summary>
        /// Handlers call this without a null check, so it must be assigned before user input or
        /// endpoint calls arrive.
        /// </summary>
        public INavigatorService NavigatorService { get; set; }
        #endregion

        #region private fields

        /// <summary>
        /// Each rebuild replaces this list rather than mutating it, so DataSource has to be
        /// reassigned through HookUpDataSource.
        /// </summary>
        private BindingList<TreeListItem> mItems;
        private readonly Support.DragDropHelper mDragDropHelper;
        /// <summary>
        /// Keyed by fully qualified name, so a state survives a rebuild that creates new item
        /// instances. Nodes with equal qualified names share one entry.
        /// </summary>
        private readonly TreeListExpansionState mExpansionState;
        /// <summary>
        /// Child indices from the root down to the focused node, filled by StoreSelectionState. For
        /// example, [2, 0, 3] means third root, its first child, then that child's fourth child.
        /// </summary>
        private readonly List<int> mLastSelectionPath;
        /// <summary>
        /// Scroll position saved together with the selection path and reapplied in
        /// RestoreSelectionState.
        /// </summary>
        private int mLastTopVisibleNodeIndex;
        private readonly XtraTreeListGeneralService mTreeListService;
        private readonly XtraTreeListKeyboardNavigationService mKeyboardService;
        /// <summary>
        /// Set only while DataSource is being assigned, so selection changes caused by rebinding do
        /// not raise SelectedItemsChanged.
        /// </summary>
        private bool mUpdateLock;
        #endregion

        #region public c-tor
        /// <summary>
        /// Constructor.
        /// </summary>
        public NavigationTree()
        {
            // Created before InitEndpoint runs. The endpoint's DragDrop lambda reads this field at
            // call time, so it always sees the current list.
            mItems = new BindingList<TreeListItem>();
            mExpansionState = new TreeListExpansionState();
            mLastSelectionPath = new List<int>();
            mTreeListService = new XtraTreeListGeneralService(this);
            mTreeListService.InitAppearance();
            mKeyboardService = new XtraTreeListKeyboardNavigationService(this);
            Appearance.Empty.BackColor = SystemColors.Window;
            Appearance.Row.BackColor = SystemColors.Window;
            Appearance.Row.ForeColor = SystemColors.WindowText;
            ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
            // Adds the NoDragDrop image to the painter's set of node drag images.
            Painter.NodeDragImages.AddImage(Images.NoDragDrop);
            mDragDropHelper = new DragDropHelper(this);
            mDragDropHelper.Initialize();
            // The handlers below cover input, editing, drawing and selection. None of them is
            // unsubscribed in the code shown here.
            KeyDown += OnKeyDown;
            MouseDown += OnMouseDown;
            MouseUp += OnMouseUp;
            ShownEditor += OnShownEditor;
            ShowingEditor += OnShowingEditor;
            GetStateImage += OnNodeIconRequested;
            ValidatingEditor += OnValidatingEditor;
            CustomDrawNodeCell += OnCustomDrawNodeCell;
            FocusedColumnChanged += OnFocusedColumnChanged;
            FocusedNodeChanged += OnFocusedNodeChanged;
            CellValueChanged += OnCellValueChanged;
            CustomNodeCellEdit += OnCustomNodeCellEdit;
            SelectionChanged += NavigationTree_SelectionChanged;
            HiddenEditor += NavigationTree_HiddenEditor;
            // Called last so that all fields and handlers exist before the endpoint can call back
            // into the tree.
            InitEndpoint();
        }
        #endregion

        #region protected methods

        protected override TreeListViewInfo CreateViewInfo()
        {
            // NavigationTreeViewInfo supplies the layout that GetNodeBounds and
            // RestoreSelectionState read through ViewInfo.
            return new NavigationTreeViewInfo(this);
        }
        #endregion

        #region private methods

        private TreeListNode FindNodeByConfigItem(ConfigItem item)
        {
            // Items are matched by reference, not equality, and the TreeListItem itself is passed
            // as the key to FindNodeByKeyID. Returns null when no item wraps the given ConfigItem.
            return mItems.Where(i => ReferenceEquals(i.ConfigItem, item)).Select(i => FindNodeByKeyID(i)).FirstOrDefault();
        }

        public void HookUpDataSource()
        {
            // Binding the data source can fire SelectionChanged, and the lock keeps that from
            // reaching SelectedItemsChanged listeners.
            mUpdateLock = true;
            DataSource = mItems;
            mUpdateLock = false;
        }

        private void NavigationTree_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // Grays the text of items marked DisplayAsDisabled. The color depends on whether the
            // node is selected and whether the tree has focus.
            var treeListItem = GetDataRecordByNode(e.Node) as TreeListItem;
            var shadeNode = treeListItem != null && treeListItem.DisplayAsDisabled;
            if (shadeNode)
            {
                e.Appearance.ForeColor = TreeColors.GetDisabledNodeTextColor(e.Node.Selected, Focused);
            }
        }

        private void OnCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            // Only the ModeAsInt column gets a custom editor. Every other column keeps its default
            // editor.
            if (e.Column.FieldName == "ModeAsInt")
            {
                var treeListItem = GetDataRecordByNode(e.Node) as TreeListItem;
                if (treeListItem != null && treeListItem.IsPropertyEditable(e.Column.FieldName))
                {
                    // Items that can be disabled get the full simulation-mode combo box, and all
                    // others the restricted one. Non-editable cells keep the default editor.
                    e.RepositoryItem = treeListItem.CanBeDisabled
                        ? RepositoryItems["SimulationModeComboBoxFull"]
                        : RepositoryItems["SimulationModeComboBoxRestricted"];
                }
            }
        }

        public void RecreateNodesFromConfig(SensorConfig config, bool keepSelection)
        {
            // Selection and expansion are captured from the old nodes before mItems is replaced,
            // because both stores read the current node objects.
            if (keepSelection)
            {
                StoreSelectionState();
            }
            StoreExpansionStates();
            BeginUpdate();
            mItems = NavigationTreeItemFactory.CreateItems(config);
            HookUpDataSource();
            // Expansion is restored inside BeginUpdate/EndUpdate so the tree redraws once.
            // Selection waits until after EndUpdate because it reads row metrics from ViewInfo.
            RestoreExpansionStates();
            RecomputeNodeDisabledDisplayStates();
            EndUpdate();
            if (keepSelection)
            {
                RestoreSelectionState();
            }
        }
        public void SelectItem(ConfigItem item, bool expand)
        {
            // A null item focuses the first root node. With an empty tree, control falls through
            // to the loop, which then matches only an item whose ConfigItem is null.
            if (item == null && Nodes.Count > 0)
            {
                MakeNodeVisible(Nodes.FirstNode);
                SetFocusedNode(Nodes.FirstNode);
                if (expand)
                {
                    SetExpandedRecursively(Nodes.FirstNode, true);
                    return;
                }
            }
            else
            {
                foreach (var treeListItem in mItems)
                {
                    if (ReferenceEquals(treeListItem.ConfigItem, item))
                    {
                        var node = FindNodeByKeyID(treeListItem);
                        // Stops if the matching item has no node, so the focus does not change.
                        if (node == null) break;
                        MakeNodeVisible(node);
                        SetFocusedNode(node);
                        if (!expand) break;
                        // Expands the matched node and its whole subtree. Without expand, the node
                        // is only revealed and focused.
                        SetExpandedRecursively(node, true);
                        break;
                    }
                }
            }
        }
        public void SetNodeExpanded(ConfigItem item, bool expanded)
        {
            var node = FindNodeByConfigItem(item);
            // Applies the state to the node and all of its descendants. Items with no node are
            // ignored.
            if (node != null) SetExpandedRecursively(node, expanded);
        }
        private void CopyCurrentItem()
        {
            // Copies every selected item. Paste, by contrast, uses only the last selected one.
            NavigatorService.CopyItems(GetSelectedConfigItems());
        }
        public void DeleteSelectedItems()
        {
            // Items that are not deleteable are skipped without notice. The service is called even
            // when the list ends up empty.
            var configToRemove = new List<ConfigItem>();
            foreach (TreeListNode node in Selection)
            {
                var treeListItem = GetDataRecordByNode(node) as TreeListItem;
                if (treeListItem != null && treeListItem.IsDeleteable)
                    configToRemove.Add(treeListItem.ConfigItem);
            }
            NavigatorService.RemoveSpecificItemsFromConfig(configToRemove);
        }

        private void GetAllNodes(IEnumerable<TreeListNode> startingNodes, List<TreeListNode> results)
        {
            // Depth-first pre-order: each parent is added before its children, in sibling order.
            foreach (var node in startingNodes)
            {
                results.Add(node);
                GetAllNodes(node.Nodes, results);
            }
        }
        /// <summary>
        /// Collapses only the direct children of each root. The root node itself and deeper
        /// descendants keep their current state.
        /// </summary>
        public void CollapseChildNodes(IEnumerable<ConfigItem> roots)
        {
            foreach (var configItem in roots)
            {
                var node = FindNodeByConfigItem(configItem);
                if (node != null)
                {
                    foreach (TreeListNode childNode in node.Nodes)
                    {
                        childNode.Expanded = false;
                    }
                }
            }
        }
        /// <summary>
        /// Expands each root and its direct children only, so grandchildren stay as they were.
        /// </summary>
        public void ExpandChildNodes(IEnumerable<ConfigItem> roots)
        {
            foreach (var configItem in roots)
            {
                var node = FindNodeByConfigItem(configItem);
                if (node != null)
                {
                    node.Expanded = true;
                    foreach (TreeListNode childNode in node.Nodes)
                    {
                        childNode.Expanded = true;
                    }
                }
            }
        }
        private string GetFullyQualifiedNodeName(TreeListNode node)
        {
            var treeListItem = GetDataRecordByNode(node) as TreeListItem;
            // Nodes whose record is not a TreeListItem yield an empty string.
            if (treeListItem == null) return string.Empty;
            return GetFullyQualifiedNodeName(treeListItem);
        }

        /// <summary>
        /// Walks up the ParentID chain and prepends each name. For example, Root, Bus and Sensor
        /// become "Root::Bus::Sensor". Postfixes are left out, so the name stays stable across
        /// renames of the postfix.
        /// </summary>
        private static string GetFullyQualifiedNodeName(TreeListItem treeListItem)
        {
            var result = treeListItem.DisplayNameWithoutPostfix;
            while (treeListItem.ParentID != null)
            {
                treeListItem = treeListItem.ParentID;
                result = treeListItem.DisplayNameWithoutPostfix + "::" + result;
            }
            return result;
        }

        public string GetFullyQualifiedNodeName(ConfigItem configItem)
        {
            // Linear search by reference. Returns an empty string for items that are not in the
            // current list.
            foreach (var treeListItem in mItems)
            {
                if (ReferenceEquals(treeListItem.ConfigItem, configItem))
                    return GetFullyQualifiedNodeName(treeListItem);
            }
            return string.Empty;
        }
        /// <summary>
        /// Returns Rectangle.Empty when the node has no row info in the current layout, such as a
        /// node that is not laid out, or when the cell is not a CellInfo.
        /// </summary>
        public Rectangle GetNodeBounds(TreeListNode node, int cellIndex = 0)
        {
            var rowInfo = ViewInfo.RowsInfo[node];
            if (rowInfo != null)
            {
                var cellInfo = ViewInfo.RowsInfo[node].Cells[cellIndex] as CellInfo;
                if (cellInfo != null)
                {
                    return cellInfo.Bounds;
                }
            }
            return Rectangle.Empty;
        }
        /// <summary>
        /// Climbs from the node to its root, inserting each index at the front. A null node leaves
        /// the path unchanged.
        /// </summary>
        private void GetNodeSelectionPath(TreeListNode selectedNode, List<int> path)
        {
            if (selectedNode == null)
            {
                return;
            }
            while (selectedNode.ParentNode != null)
            {
                //Add index to selection path at index 0.
                var index = selectedNode.ParentNode.Nodes.IndexOf(selectedNode);
                path.Insert(0, index);
                selectedNode = selectedNode.ParentNode;
            }
            //At last add index of root element to selection path
            path.Insert(0, Nodes.IndexOf(selectedNode));
        }
        public IEnumerable<ConfigItem> GetSelectedConfigItems()
        {
            // The result is materialized with ToList, so later selection changes do not alter it.
            return GetSelectedTreeListItems().Select(tli => tli.ConfigItem).ToList();
        }
        public List<TreeListItem> GetSelectedTreeListItems()
        {
            var result = new List<TreeListItem>();

            foreach (TreeListNode node in Selection)
            {
                var treeListItem = GetDataRecordByNode(node) as TreeListItem;
                // Selected nodes without a TreeListItem record are left out of the result.
                if (treeListItem != null)
                {
                    result.Add(treeListItem);
                }
            }
            return result;
        }
        private void NavigationTree_HiddenEditor(object sender, EventArgs e)
        {
            var treeListItem = GetDataRecordByNode(FocusedNode) as TreeListItem;
            // Puts the postfix back after a DisplayName edit ends, whether it was accepted or
            // cancelled. The check is needed because this fires for every column.
            if (treeListItem != null && FocusedColumn.FieldName == "DisplayName")
            {
                treeListItem.DisplayName = treeListItem.DisplayNameWithPostfix;
            }
        }

        private void NavigationTree_SelectionChanged(object sender, EventArgs e)
        {
            if (!mUpdateLock)
            {
                if (SelectedItemsChanged != null)
                {
                    // A single selection raises the event with one item, but only if that node's
                    // record is a TreeListItem.
                    if (Selection.Count <= 1)
                    {
                        //When selecting by single click
                        var selectedItems = new List<TreeListItem>();
                        var treeListItem = GetDataRecordByNode(Selection[0]) as TreeListItem;
                        if (treeListItem != null)
                        {
                            selectedItems.Add(treeListItem);
                            SelectedItemsChanged.Invoke(selectedItems);
                        }

                    }
                    else
                    {
                        //When selecting by control/shift selection
                        var selectedItems = Selection.Cast<TreeListNode>().Select(node => GetDataRecordByNode(node)).OfType<TreeListItem>().ToList();
                        SelectedItemsChanged.Invoke(selectedItems);
                    }
                }
            }
        }
        private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // A mode change makes the disabled display state be recomputed for every item, not
            // only the edited one.
            if (e.Column.FieldName == "ModeAsInt")
            {
                RecomputeNodeDisabledDisplayStates();
            }
            // The service is told about every cell change, including mode changes.
            NavigatorService.HandleItemWasChangedInNavigator();
        }

        private void OnContextMenuRequested(TreeListMultiSelection nodes, Point location)
        {
            // With nothing selected, the general menu is shown. If the factory returns null, no
            // menu appears.
            if (nodes == null || nodes.Count == 0)
            {
                var entry = NavigationContextMenuFactory.CreateGeneralMenu(NavigatorService);
                if (entry != null)
                {
                    entry.Show(this, location);
                }
                return;
            }
            // Uses "as", so a node without a TreeListItem adds a null entry to the list passed to
            // the factory.
            var items = nodes.Cast<TreeListNode>().Select(node => GetDataRecordByNode(node) as TreeListItem).ToList();
            var menu = NavigationContextMenuFactory.CreateSpecificMenu(items, NavigatorService);
            if (menu != null)
            {
                menu.Show(this, location);
            }
        }

        private void OnCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            var treeListItem = GetDataRecordByNode(e.Node) as TreeListItem;
            if (treeListItem == null)
            {
                return;
            }
            // Marking the event handled skips the default drawing, so a property that is not
            // visible for this item shows as an empty cell.
            if (!treeListItem.IsPropertyVisible(e.Column.FieldName))
            {
                e.Handled = true;
            }
        }

        private void OnFocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            mTreeListService.FocusedColumnChanged(e);
        }

        private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            mTreeListService.FocusedNodeChanged(e);
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // The shared keyboard service sees the key first. The handling below then runs
            // regardless of what it did.
            mKeyboardService.KeyDown(e);
            // Delete and Backspace both remove the deleteable selected items, as
            // DeleteSelectedItems does.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                var configToRemove = new List<ConfigItem>();
                foreach (TreeListNode node in Selection)
                {
                    var treeListItem = GetDataRecordByNode(node) as TreeListItem;
                    if (treeListItem != null && treeListItem.IsDeleteable)
                        configToRemove.Add(treeListItem.ConfigItem);
                }
                NavigatorService.RemoveSpecificItemsFromConfig(configToRemove);
            }
            else if (e.Control && e.KeyCode == Keys.C) NavigatorService.CopyItems(GetSelectedConfigItems());
            else if (e.Control && e.KeyCode == Keys.V)
            {
                var configItems = GetSelectedConfigItems().ToList();
                if (configItems.Any())
                {
                    // Pasting targets only the last selected item, even when several are selected.
                    configItems = new List<ConfigItem> { configItems.Last() };
                    NavigatorService.PasteItemsAt(configItems);
                }
            }
            else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                if (FocusedNode != null)
                {
                    // Collapses or expands only the focused node, not its subtree.
                    if (e.KeyCode == Keys.Left) FocusedNode.Expanded = false;
                    else if (e.KeyCode == Keys.Right) FocusedNode.Expanded = true;
                }
            }
            else if (e.KeyCode == Keys.Apps)
            {
                // Opens the menu at the top-left of the focused node's first cell. If that cell is
                // not laid out, the location is (0, 0).
                OnContextMenuRequested(Selection, GetNodeBounds(FocusedNode).Location);
            }
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Any open editor is closed first, so a click never leaves an edit in progress.
            CloseEditor();
            if (e.Button == MouseButtons.Right)
            {
                var hitInfo = CalcHitInfo(e.Location);
                // Right-clicking empty space clears the selection, so the general menu is shown.
                // Right-clicking a node outside the selection focuses it. A node already in the
                // selection keeps the multi-selection for the menu.
                if (hitInfo.Node == null) Selection.Clear();
                if (hitInfo.Node != null && !Selection.Contains(hitInfo.Node)) SetFocusedNode(hitInfo.Node);
                OnContextMenuRequested(Selection, e.Location);
            }
            else if (e.Button == MouseButtons.Left)
            {
                // A left click on empty space clears the selection unless Shift is held.
                if ((Control.ModifierKeys & Keys.Shift) == 0)
                {
                    var hitInfo = CalcHitInfo(e.Location);
                    if (hitInfo.Node == null) Selection.Clear();
                }
            }
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            mTreeListService.MouseUp(e);
        }

        private void OnNodeIconRequested(object sender, GetStateImageEventArgs e)
        {
            var treeListItem = GetDataRecordByNode(e.Node) as TreeListItem;
            if (treeListItem != null)
            {
                // Icons come from each item's ImageIndex. Nodes without a TreeListItem keep the
                // default image.
                e.NodeImageIndex = treeListItem.ImageIndex;
            }
        }

        private void OnShowingEditor(object sender, CancelEventArgs e)
        {
            // The general service runs first. Its handling, with both flags false, comes before
            // the per-item editability check below.
            mTreeListService.ShowingEditor(e, false, false);

            TreeListItem item = GetDataRecordByNode(FocusedNode) as TreeListItem;
            if (item == null)
            {
                return;
            }
            // Each item decides per column whether it can be edited, and a refusal cancels the
            // editor.
            if (item.IsPropertyEditable(FocusedColumn.FieldName) == false)
            {
                e.Cancel = true;
                return;
            }
            // Strips the postfix before editing so the user renames only the base name. This is
            // skipped when the edit is cancelled just above; otherwise HiddenEditor then restores
            // the postfix.
            if (FocusedColumn.FieldName == "DisplayName")
            {
                item.DisplayName = item.DisplayNameWithoutPostfix;
            }
        }

        private void OnShownEditor(object sender, EventArgs e)
        {
            mTreeListService.ShownEditor();

            // Only text editors are adjusted. Other editors, such as the mode combo box, open
            // unchanged.
            if (ActiveEditor is TextEdit == false)
            {
                return;
            }
            var activeEditor = (TextEdit)ActiveEditor;
            if (FocusedColumn.FieldName == "DisplayName")
            {
                TreeListItem item = GetDataRecordByNode(FocusedNode) as TreeListItem;
                if (item != null)
                {
                    // Sets the editor text directly, so it shows the name without postfix even if
                    // the bound value was not refreshed.
                    activeEditor.EditValue = item.DisplayNameWithoutPostfix;
                }
            }
            // All text is selected so that typing replaces the whole name.
            activeEditor.SelectAll();
        }

        private void OnValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            TreeListItem item = GetDataRecordByNode(FocusedNode) as TreeListItem;
            if (item == null)
            {
                return;
            }
            string errorMessage = "";
            // Each item validates its own column values and fills errorMessage. An invalid value
            // keeps the editor open with that message.
            if (!item.IsPropertyValueValid(FocusedColumn.FieldName, e.Value, ref errorMessage))
            {
                e.ErrorText = errorMessage;
                e.Valid = false;
            }
        }

        /// <summary>
        /// Same behavior as Ctrl+V, used by the test endpoint: only the last selected item is the
        /// paste target.
        /// </summary>
        private void PasteOnCurrentItem()
        {
            var configItems = GetSelectedConfigItems().ToList();
            if (configItems.Any())
            {
                configItems = new List<ConfigItem> { configItems.Last() };
                NavigatorService.PasteItemsAt(configItems);
            }
        }

        public void RecomputeNodeDisabledDisplayStates()
        {
            // Every item recomputes its own state. Callers invoke this after a rebuild and after
            // mode changes.
            foreach (var treeListItem in mItems)
            {
                treeListItem.RecomputeDisabledDisplayState();
            }
        }
        private void RestoreExpansionStates()
        {
            foreach (var item in mItems)
            {
                var node = FindNodeByKeyID(item);
                if (node != null)
                {
                    // Each node gets the state stored under its fully qualified name from
                    // StoreExpansionStates.
                    node.Expanded = mExpansionState.GetState(GetFullyQualifiedNodeName(node));
                }
            }
        }
        private void RestoreSelectionState()
        {
            var nodes = Nodes;
            TreeListNode newSelectedNode = null;
            // Follows the stored index path one level at a time and descends into the chosen
            // node's children.
            foreach (var selection in mLastSelectionPath)
            {
                if (nodes.Count > selection)
                {
                    newSelectedNode = nodes[selection];
                    nodes = newSelectedNode.Nodes;
                }
                else
                {
                    //Maybe last element in tree (interface) is deleted
                    if (nodes.Count > 0)
                    {
                        var newIndex = Math.Max(0, selection - 1);
                        if (nodes.Count > newIndex)
                        {
                            newSelectedNode = nodes[newIndex];
                            nodes = newSelectedNode.Nodes;
                        }
                    }
                    else
                    {
                        // An empty level ends the walk. The deepest node reached so far becomes
                        // the selection.
                        break;
                    }
                }
            }
            // The first value is the number of rows that fit in the client area, the second is the
            // number of rows laid out. For example, 20 fitting and 15 laid out gives a buffer of
            // 5, and a saved top index of 30 becomes 25 to fill the view.
            var nonVisableRows = ClientRectangle.Height / ViewInfo.RowHeight;
            var visableRows = ViewInfo.RowsInfo.Rows.Count;
            var bufferRows = nonVisableRows - visableRows;
            if (bufferRows > 0)
            {
                TopVisibleNodeIndex = Math.Max(0, mLastTopVisibleNodeIndex - bufferRows);
            }
            else
            {
                TopVisibleNodeIndex = mLastTopVisibleNodeIndex;
            }
            //Select deepest created node
            if (newSelectedNode != null)
            {
                // The selection is cleared so that only the restored node is selected.
                Selection.Clear();
                newSelectedNode.Selected = true;
                SetFocusedNode(newSelectedNode);
                MakeNodeVisible(FocusedNode);
            }
        }

        public void SelectNavigationItemByName(string fullyQualifiedName)
        {
            // Compares fully qualified names. Each comparison searches mItems again, so the cost
            // grows with the square of the item count.
            var listItem = mItems.FirstOrDefault(i => GetFullyQualifiedNodeName(i.ConfigItem) == fullyQualifiedName);
            if (listItem != null)
            {
                TreeListNode node = FindNodeByKeyID(listItem);
                if (node != null)
                {
                    // Only sets focus. Unlike SelectItem, it neither scrolls the node into view
                    // nor expands it.
                    FocusedNode = node;
                }
            }
        }

        public List<string> SerializeNodes()
        {

            var nodes = new List<TreeListNode>();
            GetAllNodes(Nodes, nodes);
            // Names come out in pre-order. Nodes without a TreeListItem give empty strings.
            return nodes.Select(GetFullyQualifiedNodeName).ToList();
        }

        private static void SetExpandedRecursively(TreeListNode parent, bool expanded)
        {
            // The parent is set before its children are visited, and the recursion covers the
            // whole subtree.
            parent.Expanded = expanded;
            foreach (TreeListNode childNode in parent.Nodes)
            {
                SetExpandedRecursively(childNode, expanded);
            }
        }

        private void StoreExpansionStates()
        {
            // The store is cleared first so that names of nodes that no longer exist do not
            // linger.
            mExpansionState.Clear();
            foreach (var item in mItems)
            {
                var node = FindNodeByKeyID(item);
                if (node != null)
                {
                    mExpansionState.SetState(GetFullyQualifiedNodeName(node), node.Expanded);
                }
            }
        }
        private void StoreSelectionState()
        {
            // Only the focused node's path is kept, not the whole multi-selection, plus the
            // current top visible index.
            mLastTopVisibleNodeIndex = TopVisibleNodeIndex;
            mLastSelectionPath.Clear();
            GetNodeSelectionPath(FocusedNode, mLastSelectionPath);
        }
        #endregion
    }
}
