/*
 * Shows one row per configured device in a DevExpress TreeList, bound to a BindingList that
 * RecreateNodesFromConfig rebuilds from the configuration. Delete keys, drag-drop, mode-column
 * edits and right-clicks are forwarded to NavigatorService, which must be set before those events
 * occur. Focus changes raise SelectedDeviceChanged with the node index, except while a rebuild is
 * running. Rows are created in configuration order, so a node index doubles as a device index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using Vector.Common.DevExpress;

namespace JaldaNex.IO.View.Navigator
{
    internal class NavigationTree : TreeList
    {
        /// <summary>
        /// The argument is the row index, which is also the device's position in the configuration.
        /// </summary>
        public event Action<int> SelectedDeviceChanged;

        private readonly XtraTreeListGeneralService mGeneralService;
        private readonly XtraTreeListKeyboardNavigationService mKeyboardService;

        private BindingList<TreeListItem> mItems;
        /// <summary>
        /// This flag is true only while RecreateNodesFromConfig rebinds, so focus changes caused by
        /// the rebuild are not reported as user selections.
        /// </summary>
        private bool mSuppressSelectionChangeEvents;

        public INavigatorService NavigatorService { get; set; }

        /// <summary>
        /// The getter returns -1 when nothing is selected, and with several selected nodes it uses
        /// only the first. The setter ignores out-of-range values.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                if (Selection.Count <= 0)
                {
                    return -1;
                }
                return Nodes.IndexOf(Selection[0]);
            }
            set { SetSelection(value); }
        }

        public NavigationTree()
        {
            mItems = new BindingList<TreeListItem>();

            mGeneralService = new XtraTreeListGeneralService(this);
            mGeneralService.InitAppearance();

            mKeyboardService = new XtraTreeListKeyboardNavigationService(this);

            ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
            
            // The handlers are attached once here and live as long as the control.
            CellValueChanged += OnCellValueChanged;
            NodeCellStyle += NavigationTree_NodeCellStyle;
            MouseDown += NavigationTree_MouseDown;
            KeyDown += NavigationTree_KeyDown;
            FocusedNodeChanged += NavigationTree_FocusedNodeChanged;
            DragDrop += NavigationTree_DragDrop;
        }

        /// <summary>
        /// This override makes the tree use CustomTreeListViewInfo and, with it, the level width of
        /// 6.
        /// </summary>
        protected override TreeListViewInfo CreateViewInfo()
        {
            return new CustomTreeListViewInfo(this);
        }

        private void HookUpDataSource()
        {
            // The binding has to be reassigned after mItems is replaced, because otherwise the
            // tree would stay bound to the old list.
            DataSource = mItems;
        }

        private void NavigationTree_DragDrop(object sender, DragEventArgs e)
        {
            // DragEventArgs carries screen coordinates, so they are converted to client
            // coordinates before the hit test.
            var target = PointToClient(new Point(e.X, e.Y));
            var sourceNode = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
            var targetNode = CalcHitInfo(target).Node;

            var oldIndex = Nodes.IndexOf(sourceNode);
            var newIndex = Nodes.IndexOf(targetNode);

            NavigatorService.ReorderDevice(oldIndex, newIndex);

            // The tree does not move any node itself. The only change made here is the
            // ReorderDevice call.
            e.Effect = DragDropEffects.None;
        }

        private void NavigationTree_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (mSuppressSelectionChangeEvents == false)
            {
                if (SelectedDeviceChanged != null)
                    SelectedDeviceChanged(Nodes.IndexOf(e.Node));
            }
        }

        private void NavigationTree_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete and Backspace both remove the current device, and nothing is sent to the
            // service while the tree is empty.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                if (Nodes.Count > 0)
                {
                    NavigatorService.RemoveCurrentDevice();
                }
            }

            //because combobox is freezed after spacebar is pressed
            Focus();
        }

        private void NavigationTree_MouseDown(object sender, MouseEventArgs e)
        {
            // Any open in-place editor is closed first, so its edit is finished before the
            // selection or menu changes.
            CloseEditor();

            if (e.Button == MouseButtons.Right)
            {
                // A right-click on empty space clears the selection and so leads to the general
                // menu. A click on a node outside the selection focuses that node, while a click
                // inside an existing multi-selection keeps it.
                TreeListHitInfo info = CalcHitInfo(e.Location);
                if (info.Node == null)
                {
                    Selection.Clear();
                }

                if (info.Node != null && Selection.Contains(info.Node) == false)
                {
                    SetFocusedNode(info.Node);
                }

                OnContextMenuRequested(Selection, e.Location);
            }
        }

        private void NavigationTree_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            var item = GetDataRecordByNode(e.Node) as TreeListItem;
            // Only rows whose Mode is 0 get the grey text from TreeColors. Other rows keep the
            // default appearance.
            bool nodeIsDisabled = item.Mode == 0;

            if (nodeIsDisabled)
            {
                e.Appearance.ForeColor = TreeColors.GetDisabledNodeTextColor(e.Node.Selected, Focused);
            }
        }


        private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only edits in the second column are forwarded. The value is cast to ConfigType, so
            // that column must hold ConfigType values.
            if (e.Column == Columns[1])
            {
                NavigatorService.ChangeDeviceMode(this, (ConfigType)e.Value);
            }
        }


        private void OnContextMenuRequested(TreeListMultiSelection nodes, Point location)
        {
            //General menu
            if (nodes == null || nodes.Count == 0)
            {
                ContextMenuStrip menu = ContextMenuFactory.CreateGeneralMenu(NavigatorService);
                if (menu != null)
                {
                    menu.Show(this, location);
                }
            }
            else
            {
                // Each selected node is turned into its bound TreeListItem for the specific menu.
                var contextItems = nodes.Cast<TreeListNode>()
                    .Select((node) => GetDataRecordByNode(node) as TreeListItem)
                    .ToList();

                ContextMenuStrip menu = ContextMenuFactory.CreateSpecificMenu(contextItems, NavigatorService);
                if (menu != null)
                {
                    menu.Show(this, location);
                }
            }
        }

        private void OnModeCbxSelectedValueChanged(object sender, System.EventArgs e)
        {
            // PostEditor commits the combo value as soon as it changes, so CellValueChanged and
            // ChangeDeviceMode follow without waiting for the editor to close.
            PostEditor();
        }

        public void RecreateNodesFromConfig(IIOConfiguration config)
        {
            // The index is saved before rebinding and restored afterwards. For example, with 3
            // devices and the last one selected, removing it leaves index 2 with only 2 nodes, and
            // nothing is reselected.
            int selectedNode = SelectedIndex;
            mSuppressSelectionChangeEvents = true;
            BeginUpdate();

            //Create items and bind to tree
            mItems = NavigationTreeItemFactory.CreateItems(config);
            HookUpDataSource();
            EndUpdate();
            // The flag is cleared only after EndUpdate, so focus changes caused by the rebind stay
            // silent.
            mSuppressSelectionChangeEvents = false;

            //Select first node if there is only one node
            if (Nodes.Count == 1)
            {
                // With a single node, the event is raised explicitly, because the selection made
                // during the suppressed rebuild was not reported.
                SetSelection(0);

                if (SelectedDeviceChanged != null)
                {
                    SelectedDeviceChanged(0);
                }
            }
            else
            {
                // The flag is already cleared here, so a focus change made by SetSelection goes
                // through the normal handler.
                SetSelection(selectedNode);   
            }

            //Add callback for modeButton changes
            var modeItem = RepositoryItems["modeEdit"] as DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox;
            // Removing before adding keeps exactly one subscription across repeated rebuilds. The
            // "modeEdit" repository item must exist with this type, otherwise modeItem is null and
            // this line throws.
            modeItem.SelectedValueChanged -= OnModeCbxSelectedValueChanged;
            modeItem.SelectedValueChanged += OnModeCbxSelectedValueChanged;
        }

        public void SelectLastNode()
        {
            if (Nodes.Count > 0)
            {
                SetSelection(Nodes.Count - 1);
            }
        }

        /// <summary>
        /// The method clears the selection first, so exactly one node ends up selected and focused.
        /// Out-of-range indexes, including -1, are ignored.
        /// </summary>
        private void SetSelection(int selectedIndex)
        {
            if (selectedIndex >= 0 && selectedIndex < Nodes.Count)
            {
                Selection.Clear();
                Selection.Add(Nodes[selectedIndex]);
                SetFocusedNode(Nodes[selectedIndex]);
            }
        }
    }
}
