// Stand-in for DevExpress.XtraTreeList.TreeList (third-party DevExpress): a TreeView whose TreeListNodes carry a value
// per column; it keeps the focused node and column, a multi-selection, and opens the column's editor over a node.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
    public class TreeList : TreeView, ISupportInitialize
    {
        private TreeListColumn mFocusedColumn;
        private TreeListNode mLastFocusedNode;
        private BaseEdit mActiveEditor;
        private TreeListNode mEditorNode;
        private TreeListColumn mEditorColumn;
        // The drag box around a press whose mouse up opens the editor (ShowEditorOnMouseUp); empty when there is none.
        private Rectangle mEditorOnMouseUp;
        // True while a press focuses a node of the selection: the selection stays as it is.
        private bool mKeepSelection;
        // True while the user's own press or keyboard move focuses a node: only then do held Ctrl or Shift add it to the selection.
        private bool mUserSelect;
        // The node focused last without Shift: the user's Shift selects the visible nodes from it to the focused one.
        private TreeListNode mSelectionAnchor;
        // The node of the selection whose press changes the selection on the mouse up where no drag started; null when none.
        private TreeListNode mSelectOnMouseUp;
        // The key data of the last key down: a character that opens an editor hands the editor its key down first.
        private Keys mLastKeyData;

        public TreeList()
        {
            Nodes = new TreeListNodes(this, null);
            Columns = new TreeListColumnCollection(this);
            OptionsView = new TreeListOptionsView(this);
            ViewInfo = CreateViewInfo();
            ViewInfo.CreateResources();
            HideSelection = false;
            Selection.Changed += (s, e) => OnSelectionChanged();
        }

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public new TreeListNodes Nodes { get; }
        public TreeListColumnCollection Columns { get; }
        public List<TreeListColumn> VisibleColumns => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleOrder).ToList();
        public TreeListMultiSelection Selection { get; } = new TreeListMultiSelection();
        public TreeListOptionsFind OptionsFind { get; } = new TreeListOptionsFind();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; }
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public TreeListViewInfo ViewInfo { get; }
        public BaseEdit ActiveEditor => mActiveEditor;

        /// <summary>The column chooser; the stand-in has none.</summary>
        public Form CustomizationForm => null;

        public TreeListNode FocusedNode
        {
            // A node no longer in the tree (its nodes were cleared) is no longer focused.
            get { return SelectedNode?.TreeView == this ? SelectedNode.Tag as TreeListNode : null; }
            set
            {
                CloseEditor();
                SelectedNode = value?.TreeNode;
            }
        }

        public TreeListColumn FocusedColumn
        {
            get { return mFocusedColumn ?? VisibleColumns.FirstOrDefault(); }
            set
            {
                TreeListColumn old = FocusedColumn;
                mFocusedColumn = value;
                if (old != value)
                {
                    FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(value, old));
                    RaiseFocusedColumnChanged(value?.VisibleIndex ?? -1, old?.VisibleIndex ?? -1);
                }
            }
        }

        public int TopVisibleNodeIndex
        {
            get { return TopNode?.Tag is TreeListNode node ? GetVisibleIndexByNode(node) : 0; }
            set
            {
                // the top row goes no further than the last rows need (Mono's tree scrolls rows out of reach past that)
                List<TreeListNode> nodes = GetVisibleNodes();
                TreeListNode node = nodes.ElementAtOrDefault(Math.Min(value, Math.Max(0, nodes.Count - VisibleCount)));
                if (node != null)
                {
                    TopNode = node.TreeNode;
                }
            }
        }

        /// <summary>True while an editor may open on the focused cell (ShowingEditor is asked too).</summary>
        public bool CanShowEditor
        {
            get
            {
                TreeListColumn column = FocusedColumn;
                if (!OptionsBehavior.Editable || column == null || FocusedNode == null || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly)
                {
                    return false;
                }
                var e = new CancelEventArgs();
                ShowingEditor?.Invoke(this, e);
                bool cancel = e.Cancel;
                RaiseShowingEditor(ref cancel);
                return !cancel;
            }
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            return AppendNode(nodeData, parentNode, null);
        }

        public virtual object GetDataRecordByNode(TreeListNode node)
        {
            return node?.Tag ?? node;
        }

        public int GetVisibleIndexByNode(TreeListNode node)
        {
            return GetVisibleNodes().IndexOf(node);
        }

        public void MakeNodeVisible(TreeListNode node)
        {
            node?.TreeNode.EnsureVisible();
        }

        public void SetNodeCheckState(TreeListNode node, CheckState state, bool recursive)
        {
            if (node == null)
            {
                return;
            }
            node.CheckState = state;
            if (recursive)
            {
                foreach (TreeListNode child in node.Nodes)
                {
                    SetNodeCheckState(child, state, true);
                }
            }
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            var info = new TreeListHitInfo { MousePoint = point };
            TreeViewHitTestInfo hit = HitTest(point);
            info.Node = hit.Node?.Tag as TreeListNode;
            if (info.Node != null)
            {
                info.HitInfoType = hit.Location == TreeViewHitTestLocations.PlusMinus ? HitInfoType.Button
                    : hit.Location == TreeViewHitTestLocations.StateImage ? HitInfoType.StateImage : HitInfoType.Cell;
                info.Column = GetColumnAt(info.Node, point.X);
            }
            else
            {
                info.HitInfoType = HitInfoType.Empty;
            }
            return info;
        }

        /// <summary>
        /// The visible column whose text, in the node's row of column texts, reaches x (the first one left of them,
        /// the last one right of them; the empty cells after the last text lie right of them in their columns' widths).
        /// </summary>
        private TreeListColumn GetColumnAt(TreeListNode node, int x)
        {
            List<TreeListColumn> columns = VisibleColumns;
            List<string> texts = columns.Select(node.GetDrawnText).ToList();
            int textCount = texts.FindLastIndex(t => t != "") + 1;
            int count = 1;
            while (count < columns.Count && node.TreeNode.Bounds.X + TextRenderer.MeasureText(string.Join("   ", texts.Take(count)), node.TreeNode.NodeFont ?? Font).Width + columns.Take(count).Skip(textCount).Sum(c => c.Width) < x)
            {
                count++;
            }
            return columns.ElementAtOrDefault(count - 1);
        }

        public void BeginSort()
        {
        }

        public void EndSort()
        {
        }

        void ISupportInitialize.BeginInit()
        {
            Initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            Initializing = false;
        }

        /// <summary>
        /// True between BeginInit and EndInit: the columns' visible indexes are kept as their order.
        /// </summary>
        internal bool Initializing { get; private set; }

        public void ShowEditor()
        {
            if (mActiveEditor != null || !CanShowEditor)
            {
                return;
            }
            TreeListNode node = FocusedNode;
            TreeListColumn column = FocusedColumn;
            RepositoryItem item = GetCellEdit(node, column) ?? new RepositoryItemTextEdit();
            BaseEdit editor = item.CreateEditor();
            editor.InitEditValue(node.GetValue(column));
            Rectangle bounds = node.TreeNode.Bounds;
            editor.Bounds = new Rectangle(bounds.X, bounds.Y, Math.Max(column.Width, ClientSize.Width - bounds.X), Math.Max(bounds.Height, 20));
            editor.KeyDown += ActiveEditor_KeyDown;
            mActiveEditor = editor;
            mEditorNode = node;
            mEditorColumn = column;
            // the press that opened it hands its click to the editor: the selection stays
            mSelectOnMouseUp = null;
            Controls.Add(editor);
            editor.Focus();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        public void CloseEditor()
        {
            if (mActiveEditor == null)
            {
                return;
            }
            object value = mActiveEditor.EditValue;
            var validate = new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs(value);
            ValidatingEditor?.Invoke(this, validate);
            if (!validate.Valid)
            {
                return;
            }
            value = validate.Value;
            if (!Equals(value, mEditorNode.GetValue(mEditorColumn)))
            {
                mEditorNode.SetValue(mEditorColumn, value);
            }
            HideEditor();
        }

        public void HideEditor()
        {
            BaseEdit editor = mActiveEditor;
            if (editor == null)
            {
                return;
            }
            mActiveEditor = null;
            // the focus comes back to the tree only from its editor (an editor closed while another control has the focus leaves it there)
            bool focused = editor.ContainsFocus;
            Controls.Remove(editor);
            editor.Dispose();
            if (focused)
            {
                Focus();
            }
            RaiseHiddenEditor();
        }

        internal void RaiseCellValueChanged(TreeListNode node, TreeListColumn column, object value)
        {
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(node, column, value));
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            // Mono's tree tells a keyboard move or a click from a node set by code here
            mUserSelect |= e.Action != TreeViewAction.Unknown;
            base.OnBeforeSelect(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            bool userSelect = mUserSelect;
            mUserSelect = false;
            base.OnAfterSelect(e);
            TreeListNode node = e.Node?.Tag as TreeListNode;
            SelectNode(node, userSelect);
            if (node != mLastFocusedNode)
            {
                TreeListNode old = mLastFocusedNode;
                mLastFocusedNode = node;
                RaiseFocusedNodeChanged(old, node);
            }
        }

        /// <summary>
        /// Selects a node: alone, or beside the selection where the user's own press or key move holds Ctrl (or a press keeps it);
        /// with Shift held the visible nodes from the anchor to it (beside the selection with Ctrl).
        /// </summary>
        private void SelectNode(TreeListNode node, bool userSelect)
        {
            bool shift = OptionsSelection.MultiSelect && userSelect && (ModifierKeys & Keys.Shift) != 0;
            if (!mKeepSelection && (!OptionsSelection.MultiSelect || !userSelect || (ModifierKeys & Keys.Control) == 0))
            {
                Selection.Clear();
            }
            if (!shift)
            {
                mSelectionAnchor = node;
            }
            else if (!mKeepSelection)
            {
                List<TreeListNode> visible = GetVisibleNodes();
                int from = visible.IndexOf(mSelectionAnchor), to = visible.IndexOf(node);
                if (from >= 0 && to >= 0)
                {
                    Selection.Add(visible.GetRange(Math.Min(from, to), Math.Abs(to - from) + 1));
                }
            }
            Selection.Add(node);
            OnSelectionChanged();
        }

        /// <summary>
        /// A click closes the open editor and focuses the cell under it (a left click its node too); a left click with no Ctrl, Shift or Alt held opens the cell's editor
        /// (on any cell for MouseDown, on the cell focused before for Default and MouseDownFocused, on any check cell for Default),
        /// with ShowEditorOnMouseUp (or on a node of the selection) on the mouse up unless the mouse left the drag box around the press (a drag started).
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            CloseEditor();
            mEditorOnMouseUp = Rectangle.Empty;
            TreeListNode focusedNode = FocusedNode;
            TreeListColumn focusedColumn = FocusedColumn;
            var args = DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e);
            base.OnMouseDown(args);
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            mPressedNode = hit.Node;
            // a press on the focused node of a selection of several, or with Ctrl on any node of the selection, changes the
            // selection on the mouse up (Mono's tree selects there only a node the press focused, and keeps it with Ctrl),
            // unless a MouseDown handler handled the press (020 keeps the selection for an edit of all its rows)
            mSelectOnMouseUp = !args.Handled && e.Button == MouseButtons.Left && hit.HitInfoType == HitInfoType.Cell && OptionsSelection.MultiSelect && hit.Node.Selected
                && (hit.Node == FocusedNode && Selection.Count > 1 || (ModifierKeys & Keys.Control) != 0) ? hit.Node : null;
            // a left press focuses the cell's node before its column (Mono's tree selects it on the mouse up), so an editor
            // the press opens is the pressed node's; a node of the selection keeps the others selected until the mouse up
            // (a drag takes them all) and opens its editor there
            bool keepSelection = false;
            if (e.Button == MouseButtons.Left && hit.HitInfoType == HitInfoType.Cell && hit.Node != FocusedNode)
            {
                keepSelection = mKeepSelection = hit.Node.Selected;
                mUserSelect = true;
                FocusedNode = hit.Node;
                mKeepSelection = mUserSelect = false;
            }
            else if (e.Button == MouseButtons.Left && hit.HitInfoType == HitInfoType.Cell && !hit.Node.Selected)
            {
                // the focused node that the part left out of its selection (Mono's tree raises no select for the node it has)
                SelectNode(hit.Node, true);
            }
            if (hit.Column != null)
            {
                FocusedColumn = hit.Column;
            }
            // a press with Ctrl, Shift or Alt held changes the selection only: it opens no editor
            TreeListEditorShowMode mode = OptionsBehavior.EditorShowMode;
            if (e.Button == MouseButtons.Left && hit.HitInfoType == HitInfoType.Cell && (ModifierKeys & (Keys.Control | Keys.Shift | Keys.Alt)) == 0 && (mode == TreeListEditorShowMode.MouseDown && hit.Node == FocusedNode
                || (mode == TreeListEditorShowMode.Default || mode == TreeListEditorShowMode.MouseDownFocused) && hit.Node == focusedNode && hit.Column == focusedColumn
                || mode == TreeListEditorShowMode.Default && hit.Node == FocusedNode && GetCellEdit(hit.Node, hit.Column) is RepositoryItemCheckEdit))
            {
                if (OptionsBehavior.ShowEditorOnMouseUp || keepSelection)
                {
                    Size drag = SystemInformation.DragSize;
                    mEditorOnMouseUp = new Rectangle(e.X - drag.Width / 2, e.Y - drag.Height / 2, drag.Width, drag.Height);
                }
                else
                {
                    ShowEditorOnClick();
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!mEditorOnMouseUp.Contains(e.Location))
            {
                mEditorOnMouseUp = Rectangle.Empty;
            }
            base.OnMouseMove(e);
            // Mono's tree starts a node's drag (ItemDrag) in its own MouseMove handler, before the part's: the node is
            // dragged after them, unless one of them dragged (the button is up again then)
            TreeListNode dragNode = mDragNode;
            mDragNode = null;
            if (dragNode != null && (MouseButtons & MouseButtons.Left) != 0)
            {
                DoDragDrop(dragNode, DragDropEffects.Move | DragDropEffects.Copy);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // where no drag started and the press opened no editor: Ctrl takes the node out of the selection, else it is selected alone
            // (or the range with Shift)
            TreeListNode selectOnMouseUp = mSelectOnMouseUp;
            mSelectOnMouseUp = null;
            if (e.Button == MouseButtons.Left && selectOnMouseUp != null)
            {
                if ((ModifierKeys & (Keys.Control | Keys.Shift)) == Keys.Control)
                {
                    Selection.Remove(selectOnMouseUp);
                    OnSelectionChanged();
                }
                else
                {
                    SelectNode(selectOnMouseUp, true);
                }
            }
            if (e.Button == MouseButtons.Left && mEditorOnMouseUp.Contains(e.Location))
            {
                mEditorOnMouseUp = Rectangle.Empty;
                ShowEditorOnClick();
            }
            if (e.Button == MouseButtons.Right)
            {
                TreeListNode node = CalcHitInfo(e.Location).Node;
                var args = new PopupMenuShowingEventArgs(node != null ? new TreeListNodeMenu(this) { Node = node } : new TreeListMenu(this, TreeListMenuType.Node), e.Location);
                RaisePopupMenuShowing(args);
                if (args.Allow && args.Menu != null)
                {
                    args.Menu.Show(this, e.Location);
                }
            }
        }

        /// <summary>Opens the focused cell's editor for a click; a check editor opened so takes the click: one click toggles it.</summary>
        private void ShowEditorOnClick()
        {
            if (mActiveEditor == null)
            {
                ShowEditor();
                (mActiveEditor as CheckEdit)?.Toggle();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            mLastKeyData = e.KeyData;
            base.OnKeyDown(e);
            if (!e.Handled && mActiveEditor == null && (e.KeyCode == Keys.F2 || e.KeyCode == Keys.Enter))
            {
                ShowEditor();
                e.Handled = mActiveEditor != null;
            }
        }

        /// <summary>A printable character that no KeyPress handler took opens the focused cell's editor and is its first key, as typed there.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled && !char.IsControl(e.KeyChar) && mActiveEditor == null)
            {
                ShowEditor();
                if (mActiveEditor is TextEdit textEdit && !textEdit.MaskBox.ReadOnly)
                {
                    // the opening key is the editor's first key: its key down, then its character
                    textEdit.SendKey(new KeyEventArgs(mLastKeyData));
                    textEdit.Text = e.KeyChar.ToString();
                    textEdit.SelectionStart = textEdit.Text.Length;
                    e.Handled = true;
                }
            }
        }

        /// <summary>Enter, Escape and Tab in the open editor are the editor's keys (the form would press its OK or Cancel button, or move the focus away from the open editor).</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData == Keys.Enter || keyData == Keys.Escape) && mActiveEditor != null)
            {
                mActiveEditor.SendKey(new KeyEventArgs(keyData));
                return true;
            }
            // Tab in the open editor goes to the editor's key handlers, then posts and closes it (a refused value keeps it open);
            // the focus moves on to the next cell where the tree uses the Tab key, else (or past the last cell) to the next control
            if ((keyData & ~Keys.Shift) == Keys.Tab)
            {
                if (mActiveEditor != null)
                {
                    KeyEventArgs e = new KeyEventArgs(keyData);
                    ActiveEditor_KeyDown(mActiveEditor, e);
                    if (e.Handled || mActiveEditor != null)
                    {
                        return true;
                    }
                }
                if (OptionsNavigation.UseTabKey && MoveFocusedCell((keyData & Keys.Shift) == 0))
                {
                    return true;
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>Focuses the next (previous) visible cell whose column can take the focus, on to the next (previous) visible node's first (last) one; false past the last (first) cell.</summary>
        private bool MoveFocusedCell(bool forward)
        {
            List<TreeListColumn> columns = VisibleColumns.Where(c => c.OptionsColumn.AllowFocus).ToList();
            List<TreeListNode> nodes = GetVisibleNodes();
            int cell = nodes.IndexOf(FocusedNode) * columns.Count + columns.IndexOf(FocusedColumn) + (forward ? 1 : -1);
            if (FocusedNode == null || cell < 0 || cell >= nodes.Count * columns.Count)
            {
                return false;
            }
            FocusedNode = nodes[cell / columns.Count];
            FocusedColumn = columns[cell % columns.Count];
            return true;
        }

        private List<TreeListNode> GetVisibleNodes()
        {
            var result = new List<TreeListNode>();
            AddVisible(Nodes, result);
            return result;
        }

        private static void AddVisible(TreeListNodes nodes, List<TreeListNode> result)
        {
            foreach (TreeListNode node in nodes)
            {
                result.Add(node);
                if (node.Expanded)
                {
                    AddVisible(node.Nodes, result);
                }
            }
        }

        private void ActiveEditor_KeyDown(object sender, KeyEventArgs e)
        {
            RaiseEditorKeyDown(e);
            if (e.Handled)
            {
                return;
            }
            if (e.KeyCode == Keys.Enter)
            {
                CloseEditor();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                HideEditor();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Tab)
            {
                // the focus moves on once the editor has closed
                CloseEditor();
            }
        }

        private int mUnboundLoad;
        private int mReloadLock;
        private int mNextNodeId;
        private object mDataSource;
        private object mStateImageList;

        public event CreateCustomNodeEventHandler CreateCustomNode;
        public new event BeforeExpandEventHandler BeforeExpand;
        public new event BeforeCollapseEventHandler BeforeCollapse;
        public new event NodeEventHandler AfterExpand;
        public new event NodeEventHandler AfterCollapse;
        public event NodeChangedEventHandler NodeChanged;
        public event CompareNodeValuesEventHandler CompareNodeValues;
        public event ValidateNodeEventHandler ValidateNode;
        public event CalcNodeDragImageIndexEventHandler CalcNodeDragImageIndex;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event EventHandler TopVisibleNodeIndexChanged;
        public event EventHandler EndSorting;
        public event FilterNodeEventHandler FilterNode;
        public event ColumnChangedEventHandler ColumnChanged;
        public event GetStateImageEventHandler GetStateImage;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;

        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public TreeListOptionsNavigation OptionsNavigation { get; } = new TreeListOptionsNavigation();
        public Rectangle CustomizationFormBounds { get; set; }
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public TreeListNodesIterator NodesIterator => new TreeListNodesIterator(this);

        /// <summary>True between BeginUnboundLoad and EndUnboundLoad.</summary>
        protected internal bool IsUnboundLoad => mUnboundLoad > 0;

        /// <summary>
        /// The state images: an ImageCollection (or ImageList) whose images the nodes' state images index.
        /// </summary>
        public new object StateImageList
        {
            get { return mStateImageList; }
            set
            {
                mStateImageList = value;
                if (value is DevExpress.Utils.ImageCollection collection)
                {
                    var list = new ImageList { ImageSize = collection.ImageSize, ColorDepth = ColorDepth.Depth32Bit };
                    foreach (Image image in collection.Images)
                    {
                        list.Images.Add(image);
                    }
                    base.StateImageList = list;
                }
                else
                {
                    base.StateImageList = value as ImageList;
                }
            }
        }

        /// <summary>
        /// The records shown (an IList or a BindingSource); each record is a node, its columns read the
        /// record's fields and records with a ParentFieldName value are children of the record with that key.
        /// </summary>
        public object DataSource
        {
            get { return mDataSource; }
            set
            {
                if (mDataSource is IBindingList oldList)
                {
                    oldList.ListChanged -= DataSource_ListChanged;
                }
                mDataSource = value;
                if (mDataSource is IBindingList newList)
                {
                    newList.ListChanged += DataSource_ListChanged;
                }
                DoDataSourceChanged();
            }
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            TreeListNodes owner = parentNode != null ? parentNode.Nodes : Nodes;
            var e = new CreateCustomNodeEventArgs(mNextNodeId++, owner, tag);
            CreateCustomNode?.Invoke(this, e);
            e.Node = e.Node ?? CreateNode(e.NodeID, owner, tag);
            if (e.Node == null)
            {
                TreeListNode node = owner.Add(nodeData as object[] ?? new[] { nodeData });
                node.Tag = tag;
                RaiseNodeAdded(node);
                return node;
            }
            e.Node.Tag = tag;
            e.Node.SetInitialValues(nodeData as object[] ?? new[] { nodeData });
            owner.Add(e.Node);
            RaiseNodeAdded(e.Node);
            return e.Node;
        }

        /// <summary>Raises NodeChanged with Add for a node just added, once its values (tag, record) are set.</summary>
        private void RaiseNodeAdded(TreeListNode node)
        {
            NodeChanged?.Invoke(this, new NodeChangedEventArgs(node, NodeChangeTypeEnum.Add));
        }

        public void DeleteNode(TreeListNode node)
        {
            if (node == null)
            {
                return;
            }
            TreeListNodes owner = node.ParentNode != null ? node.ParentNode.Nodes : Nodes;
            owner.Remove(node);
            NodeChanged?.Invoke(this, new NodeChangedEventArgs(node, NodeChangeTypeEnum.Remove));
        }

        public void ClearNodes()
        {
            Nodes.Clear();
        }

        public void BeginUnboundLoad()
        {
            mUnboundLoad++;
            BeginUpdate();
        }

        public void EndUnboundLoad()
        {
            if (mUnboundLoad > 0)
            {
                mUnboundLoad--;
                EndUpdate();
            }
        }

        /// <summary>
        /// Asks FilterNode for every node; a node the handler does not decide stays shown.
        /// </summary>
        public void FilterNodes()
        {
            NodesIterator.DoOperation(node =>
            {
                var e = new FilterNodeEventArgs(node);
                FilterNode?.Invoke(this, e);
                if (!e.Handled)
                {
                    node.Visible = true;
                }
            });
        }

        /// <summary>
        /// Writes the active editor's value into the focused cell.
        /// </summary>
        public void PostEditor()
        {
            if (mActiveEditor != null && !Equals(mActiveEditor.EditValue, mEditorNode.GetValue(mEditorColumn)))
            {
                mEditorNode.SetValue(mEditorColumn, mActiveEditor.EditValue);
            }
        }

        /// <summary>
        /// Shows the node's current values (of its record, for a bound node), state image and style.
        /// </summary>
        public void RefreshNode(TreeListNode node)
        {
            if (node == null)
            {
                return;
            }
            node.UpdateText();
            if (GetStateImage != null)
            {
                var e = new GetStateImageEventArgs(node, -1);
                GetStateImage(this, e);
                if (base.StateImageList != null && e.NodeImageIndex < base.StateImageList.Images.Count)
                {
                    node.TreeNode.StateImageIndex = e.NodeImageIndex;
                }
            }
            ShowNodeCellStyle(node);
        }

        /// <summary>Shows the node's style as NodeCellStyle gives it (its font), where it changed.</summary>
        private void ShowNodeCellStyle(TreeListNode node)
        {
            if (NodeCellStyle != null && VisibleColumns.Count > 0)
            {
                var appearance = new DevExpress.Utils.AppearanceObject { Font = Font };
                NodeCellStyle(this, new GetCustomNodeCellStyleEventArgs(node, VisibleColumns[0], appearance));
                Font font = appearance.Font.Equals(Font) ? null : appearance.Font;
                if (!Equals(font, node.TreeNode.NodeFont))
                {
                    node.TreeNode.NodeFont = font;
                }
            }
        }

        /// <summary>The tree list asks its nodes' styles on each paint: a style changed since (036: the active group's bold) shows.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (NodeCellStyle != null)
            {
                GetVisibleNodes().ForEach(ShowNodeCellStyle);
            }
        }

        public void LockReloadNodes()
        {
            mReloadLock++;
        }

        public void UnlockReloadNodes()
        {
            if (mReloadLock > 0 && --mReloadLock == 0)
            {
                ReloadNodes();
            }
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            if (e.Node.Tag is TreeListNode node)
            {
                if (node.Nodes.Count == 0 && e.Node.Nodes.Count == 1 && TreeListNode.IsPlaceholder(e.Node.Nodes[0]))
                {
                    e.Node.Nodes.Clear();
                }
                var args = new BeforeExpandEventArgs(node);
                BeforeExpand?.Invoke(this, args);
                e.Cancel = !args.CanExpand;
            }
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            if (e.Node.Tag is TreeListNode node)
            {
                AfterExpand?.Invoke(this, new NodeEventArgs(node));
            }
        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCollapse(e);
            if (e.Node.Tag is TreeListNode node)
            {
                var args = new BeforeCollapseEventArgs(node);
                BeforeCollapse?.Invoke(this, args);
                e.Cancel = !args.CanCollapse;
            }
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            if (e.Node.Tag is TreeListNode node)
            {
                AfterCollapse?.Invoke(this, new NodeEventArgs(node));
            }
        }

        private void ReloadNodes()
        {
            if (mReloadLock > 0)
            {
                return;
            }
            object source = mDataSource is BindingSource binding ? binding.List : mDataSource;
            var records = (source as System.Collections.IEnumerable)?.Cast<object>().Where(r => r != null && !(r is Type)).ToList() ?? new List<object>();
            BeginUpdate();
            HashSet<object> expanded = SaveExpandedRecords();
            mData = mDataSource != null ? CreateData() : null;
            Nodes.Clear();
            // the old nodes leave the selection (with Ctrl held, focusing a new node added it to them: 032's pane went blank)
            Selection.Clear();
            var nodesByKey = new Dictionary<object, TreeListNode>();
            var pending = new List<object>(records);
            while (pending.Count > 0)
            {
                int before = pending.Count;
                foreach (object record in pending.ToList())
                {
                    object parentKey = TreeListNode.ReadField(record, ParentFieldName);
                    TreeListNode parent = null;
                    if (parentKey != null && !nodesByKey.TryGetValue(parentKey, out parent) && !IsOrphan(parentKey, pending, before))
                    {
                        continue;
                    }
                    TreeListNodes owner = parent != null ? parent.Nodes : Nodes;
                    TreeListNode node = owner.Add(new object[0]);
                    node.Tag = record;
                    node.Id = records.IndexOf(record);
                    object key = TreeListNode.ReadField(record, KeyFieldName);
                    if (key != null)
                    {
                        nodesByKey[key] = node;
                    }
                    RefreshNode(node);
                    RaiseNodeAdded(node);
                    AppendVirtualChildren(node, record);
                    pending.Remove(record);
                }
                if (pending.Count == before && mOrphansPassed == before)
                {
                    break;
                }
                mOrphansPassed = pending.Count == before ? before : -1;
            }
            AfterReloadNodes(expanded);
            EndUpdate();
            RaiseNodesReloaded();
        }
        private DevExpress.XtraTreeList.Data.TreeListData mData;
        private BindingContext mOwnBindingContext;
        private System.Collections.IComparer mNodesComparer;
        private object mFocusedRecord;

        public event EventHandler SelectionChanged;
        public event EventHandler StartSorting;
        public event CustomDrawNodeImagesEventHandler CustomDrawNodeImages;


        public event CheckNodeEventHandler BeforeCheckNode;
        public event BeforeDragNodeEventHandler BeforeDragNode;

        /// <summary>Creates the node object for a new node (AppendNode); null: a plain node.</summary>
        protected virtual TreeListNode CreateNode(int nodeID, TreeListNodes owner, object tag)
        {
            return null;
        }

        // The node to drag once the mouse move that started its drag is handled; null when none.
        private TreeListNode mDragNode;
        // The node pressed last: a drag takes it (Mono's ItemDrag names the node under the mouse when the drag starts).
        private TreeListNode mPressedNode;

        /// <summary>
        /// A drag of a node first asks BeforeDragNode; where DragNodesMode allows it and the handler left CanDrag, the node
        /// is dragged (OnMouseMove).
        /// </summary>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            mSelectOnMouseUp = null;
            if (mPressedNode is TreeListNode node)
            {
                // a press focuses the node (Mono's tree selects it on the mouse up); a node of the selection keeps it
                if (!node.Selected)
                {
                    mUserSelect = true;
                    FocusedNode = node;
                    mUserSelect = false;
                }
                var args = new BeforeDragNodeEventArgs(node);
                BeforeDragNode?.Invoke(this, args);
                mDragNode = args.CanDrag && OptionsDragAndDrop.DragNodesMode != DragNodesMode.None ? node : null;
            }
            base.OnItemDrag(e);
        }

        /// <summary>
        /// Mono's drag events carry no key state: the tree's carry the keys and mouse buttons held. A drag of the tree's
        /// own nodes gets the effect DragNodesMode allows (Move, Copy with Ctrl) before the handlers, which may change it.
        /// </summary>
        protected override void OnDragEnter(DragEventArgs e)
        {
            DragEventArgs args = WithNodesEffect(WithKeyState(e));
            base.OnDragEnter(args);
            e.Effect = args.Effect;
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            DragEventArgs args = WithNodesEffect(WithKeyState(e));
            base.OnDragOver(args);
            e.Effect = args.Effect;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            DragEventArgs args = WithKeyState(e);
            base.OnDragDrop(args);
            e.Effect = args.Effect;
        }

        private static DragEventArgs WithKeyState(DragEventArgs e)
        {
            if (e.KeyState != 0)
            {
                return e;
            }
            int keyState = ((MouseButtons & MouseButtons.Left) != 0 ? 1 : 0) | ((MouseButtons & MouseButtons.Right) != 0 ? 2 : 0)
                | ((ModifierKeys & Keys.Shift) != 0 ? 4 : 0) | ((ModifierKeys & Keys.Control) != 0 ? 8 : 0)
                | ((MouseButtons & MouseButtons.Middle) != 0 ? 16 : 0) | ((ModifierKeys & Keys.Alt) != 0 ? 32 : 0);
            return new DragEventArgs(e.Data, keyState, e.X, e.Y, e.AllowedEffect, e.Effect);
        }

        private DragEventArgs WithNodesEffect(DragEventArgs e)
        {
            if (OptionsDragAndDrop.DragNodesMode != DragNodesMode.None && e.Data?.GetData(typeof(TreeListNode)) is TreeListNode node && node.TreeList == this)
            {
                e.Effect = e.AllowedEffect & ((e.KeyState & 8) != 0 ? DragDropEffects.Copy : DragDropEffects.Move);
            }
            return e;
        }

        /// <summary>
        /// A click on a check box (or Space) first asks BeforeCheckNode, which may keep the state; Checked set by code
        /// (TreeViewAction.Unknown) asks nothing.
        /// </summary>
        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            if (e.Action != TreeViewAction.Unknown && e.Node?.Tag is TreeListNode node)
            {
                CheckState state = node.Checked ? CheckState.Unchecked : CheckState.Checked;
                var args = new CheckNodeEventArgs(node, node.CheckState, state);
                BeforeCheckNode?.Invoke(this, args);
                e.Cancel = !args.CanCheck;
            }
            base.OnBeforeCheck(e);
        }

        public TreeListOptionsDragAndDrop OptionsDragAndDrop { get; } = new TreeListOptionsDragAndDrop();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public bool BestFitVisibleOnly { get; set; }
        public bool UseDisabledStatePainter { get; set; } = true;
        public ScrollVisibility VertScrollVisibility { get; set; } = ScrollVisibility.Auto;

        /// <summary>The count of all nodes (at every level).</summary>
        public int AllNodesCount => GetNodeCount(true);

        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? DevExpress.XtraEditors.Controls.BorderStyles.NoBorder : DevExpress.XtraEditors.Controls.BorderStyles.Default; }
            set { base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D; }
        }

        /// <summary>
        /// The node images (ImageIndex, SelectImageIndex): an ImageCollection or ImageList.
        /// </summary>
        public object SelectImageList
        {
            get { return mSelectImageList; }
            set
            {
                mSelectImageList = value;
                if (value is DevExpress.Utils.ImageCollection collection)
                {
                    var list = new ImageList { ImageSize = collection.ImageSize, ColorDepth = ColorDepth.Depth32Bit };
                    foreach (Image image in collection.Images)
                    {
                        list.Images.Add(image);
                    }
                    ImageList = list;
                }
                else
                {
                    ImageList = value as ImageList;
                }
            }
        }
        private object mSelectImageList;

        /// <summary>Appends a node under the node of the given Id (-1: at the root).</summary>
        public TreeListNode AppendNode(object nodeData, int parentNodeId)
        {
            TreeListNode parent = null;
            if (parentNodeId >= 0)
            {
                NodesIterator.DoOperation(n => { if (n.Id == parentNodeId) { parent = n; } });
            }
            return AppendNode(nodeData, parent, null);
        }

        /// <summary>The number of rows the expanded nodes show.</summary>
        internal int GetVisibleNodeCount()
        {
            return GetVisibleNodes().Count;
        }

        public int FixedLineWidth { get; set; }
        public int VisibleNodesCount => GetVisibleNodes().Count;

        protected DevExpress.XtraTreeList.Data.TreeListData Data => mData;
        protected DevExpress.XtraTreeList.Data.TreeListVirtualDataHelper VirtualDataHelper { get; } = new DevExpress.XtraTreeList.Data.TreeListVirtualDataHelper();

        /// <summary>The currency manager of the data source (null when unbound).</summary>
        protected CurrencyManager CurrencyManager
        {
            get
            {
                if (mDataSource == null)
                {
                    return null;
                }
                BindingContext context = BindingContext ?? (mOwnBindingContext ?? (mOwnBindingContext = new BindingContext()));
                return context[mDataSource] as CurrencyManager;
            }
        }

        /// <summary>Builds the nodes from the data source again.</summary>
        public void RefreshDataSource()
        {
            ReloadNodes();
        }

        public TreeListNode FindNodeByKeyID(object keyID)
        {
            TreeListNode found = null;
            NodesIterator.DoOperation(n =>
            {
                if (found == null && keyID != null && Equals(TreeListNode.ReadField(n.Tag, KeyFieldName), keyID))
                {
                    found = n;
                }
            });
            return found;
        }

        public TreeListNode FindNodeByID(int nodeID)
        {
            TreeListNode found = null;
            NodesIterator.DoOperation(n =>
            {
                if (found == null && n.Id == nodeID)
                {
                    found = n;
                }
            });
            return found;
        }

        public void SetFocusedNode(TreeListNode node)
        {
            FocusedNode = node;
        }

        public int GetNodeIndex(TreeListNode node)
        {
            return node == null ? -1 : (node.ParentNode != null ? node.ParentNode.Nodes : Nodes).IndexOf(node);
        }

        public void BestFitColumns()
        {
        }

        /// <summary>The records behind the nodes (bound mode); the node's Id is the record's index.</summary>
        protected virtual DevExpress.XtraTreeList.Data.TreeListData CreateData()
        {
            var helper = new DevExpress.XtraTreeList.Data.TreeListDataHelper(this);
            CurrencyManager manager = CurrencyManager;
            return manager != null ? new DevExpress.XtraTreeList.Data.ListData(helper, manager.List) : (DevExpress.XtraTreeList.Data.TreeListData)new DevExpress.XtraTreeList.Data.UnboundData(helper);
        }

        /// <summary>Compares two nodes when a column sorts the tree; null sorts by the column's text.</summary>
        protected virtual System.Collections.IComparer CreateNodesComparer()
        {
            return null;
        }

        protected virtual void OnSelectionChanged()
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        internal TreeListNode CreateDataNode(int nodeID, TreeListNode parentNode)
        {
            TreeListNode node = (parentNode != null ? parentNode.Nodes : Nodes).Add(new object[0]);
            node.Id = nodeID;
            node.Tag = mData?.GetDataRow(nodeID);
            RefreshNode(node);
            RaiseNodeAdded(node);
            return node;
        }

        private void DataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            OnDataListChanged(sender, e);
        }

        /// <summary>The records of the expanded nodes (and of the focused one), to show them so again after a reload.</summary>
        private HashSet<object> SaveExpandedRecords()
        {
            var expanded = new HashSet<object>();
            NodesIterator.DoOperation(n =>
            {
                if (n.Expanded && n.Tag != null)
                {
                    expanded.Add(n.Tag);
                }
            });
            mFocusedRecord = FocusedNode?.Tag;
            return expanded;
        }

        private void AfterReloadNodes(HashSet<object> expanded)
        {
            SortNodes();
            NodesIterator.DoOperation(n =>
            {
                if (n.Tag != null && expanded.Contains(n.Tag))
                {
                    n.Expanded = true;
                }
                if (mFocusedRecord != null && ReferenceEquals(n.Tag, mFocusedRecord))
                {
                    SelectedNode = n.TreeNode;
                }
            });
            UpdateNodeImages();
        }

        /// <summary>Sorts the nodes of each level when a visible column has a sort order.</summary>
        private void SortNodes()
        {
            TreeListColumn column = VisibleColumns.FirstOrDefault(c => c.SortOrder != SortOrder.None);
            if (column == null)
            {
                return;
            }
            System.Collections.IComparer comparer = mNodesComparer ?? (mNodesComparer = CreateNodesComparer());
            StartSorting?.Invoke(this, EventArgs.Empty);
            Comparison<TreeListNode> comparison = comparer != null
                ? (Comparison<TreeListNode>)((a, b) => comparer.Compare(a, b))
                : (a, b) => (column.SortOrder == SortOrder.Ascending ? 1 : -1) * string.Compare(a.GetDisplayText(column), b.GetDisplayText(column), StringComparison.CurrentCulture);
            Nodes.Sort(comparison);
        }

        private void UpdateNodeImages()
        {
            if (CustomDrawNodeImages == null)
            {
                return;
            }
            NodesIterator.DoOperation(node =>
            {
                var e = new CustomDrawNodeImagesEventArgs(node);
                CustomDrawNodeImages(this, e);
                if (e.SelectImageIndex >= 0)
                {
                    node.TreeNode.ImageIndex = e.SelectImageIndex;
                    node.TreeNode.SelectedImageIndex = e.SelectImageIndex;
                }
            });
        }

        private static ImageList ToImageList(object images)
        {
            if (images is ImageList list)
            {
                return list;
            }
            var collection = images as DevExpress.Utils.ImageCollection;
            if (collection == null)
            {
                return null;
            }
            var result = new ImageList { ImageSize = collection.ImageSize, ColorDepth = ColorDepth.Depth32Bit };
            foreach (Image image in collection.Images)
            {
                result.Images.Add(image);
            }
            return result;
        }

        // A record whose parent key is the key of no record left is a root (as DevExpress shows it) once a pass has
        // placed no record.
        private int mOrphansPassed = -1;

        private bool IsOrphan(object parentKey, List<object> pending, int pendingBefore)
        {
            return mOrphansPassed == pendingBefore && !pending.Any(r => Equals(TreeListNode.ReadField(r, KeyFieldName), parentKey));
        }

        private DevExpress.XtraTreeList.Handler.TreeListHandler mHandler;

        /// <summary>The input handler (CreateHandler's).</summary>
        protected DevExpress.XtraTreeList.Handler.TreeListHandler Handler => mHandler ?? (mHandler = CreateHandler());

        protected virtual DevExpress.XtraTreeList.Handler.TreeListHandler CreateHandler()
        {
            return new DevExpress.XtraTreeList.Handler.TreeListHandler(this);
        }

        /// <summary>The DataSource was set: the nodes are built from it.</summary>
        protected virtual void DoDataSourceChanged()
        {
            ReloadNodes();
        }

        /// <summary>The data source's list changed: the nodes are built again.</summary>
        protected virtual void OnDataListChanged(object sender, ListChangedEventArgs e)
        {
            ReloadNodes();
        }

        protected virtual void OnAfterChangeExpanded(TreeListNode node, int prevIndex)
        {
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // a tree whose nodes are dragged takes drops
            AllowDrop |= OptionsDragAndDrop.DragNodesMode != DragNodesMode.None;
            OnLoaded();
        }

        /// <summary>The control was created and is shown.</summary>
        protected virtual void OnLoaded()
        {
        }

        protected virtual void RaiseCustomDrawNodeCell(CustomDrawNodeCellEventArgs e)
        {
            CustomDrawNodeCell?.Invoke(this, e);
        }

        // What the handlers paint on a cell goes to this image: the stand-in shows the cells as the node's text.
        private static readonly Graphics sCellGraphics = Graphics.FromImage(new Bitmap(1, 1));

        /// <summary>Raises CustomDrawNodeCell for a cell shown; true when a handler drew it (Handled).</summary>
        internal bool RaiseCustomDrawNodeCell(TreeListNode node, TreeListColumn column)
        {
            var e = new CustomDrawNodeCellEventArgs(sCellGraphics, node.TreeNode.Bounds, new DevExpress.Utils.AppearanceObject(), node, column, new RowInfo(node)[column].EditorViewInfo)
            {
                CellValue = node.GetValue(column),
                CellText = node.GetDisplayText(column)
            };
            RaiseCustomDrawNodeCell(e);
            return e.Handled;
        }

        protected virtual void RaiseEditorKeyDown(KeyEventArgs e)
        {
            EditorKeyDown?.Invoke(this, e);
        }

        protected virtual void RaiseFocusedColumnChanged(int newVisibleIndex, int oldVisibleIndex)
        {
        }

        protected virtual void RaiseFocusedNodeChanged(TreeListNode oldNode, TreeListNode newNode)
        {
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(oldNode, newNode));
        }

        protected virtual void RaiseGetCustomNodeCellEdit(GetCustomNodeCellEditEventArgs e, ref DevExpress.XtraEditors.Repository.RepositoryItem item)
        {
        }

        protected virtual void RaiseHiddenEditor()
        {
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void RaiseInvalidValueException(DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            InvalidValueException?.Invoke(this, e);
        }

        protected virtual void RaisePopupMenuShowing(PopupMenuShowingEventArgs e)
        {
            PopupMenuShowing?.Invoke(this, e);
        }

        protected virtual void RaiseShowingEditor(ref bool cancel)
        {
        }

        private int mLockUpdate;

        public new void BeginUpdate()
        {
            mLockUpdate++;
            base.BeginUpdate();
        }

        /// <summary>The last EndUpdate shows the nodes' values again (their records may have changed meanwhile).</summary>
        public new void EndUpdate()
        {
            if (mLockUpdate > 0 && --mLockUpdate == 0)
            {
                NodesIterator.DoOperation(RefreshNode);
            }
            base.EndUpdate();
        }

        /// <summary>True between BeginUpdate and EndUpdate.</summary>
        public bool IsLockUpdate => mLockUpdate > 0;

        public DevExpress.XtraEditors.Repository.PersistentRepository ExternalRepository { get; set; }

        public void ClearSorting()
        {
            foreach (TreeListColumn column in Columns)
            {
                column.SortOrder = SortOrder.None;
            }
        }

        /// <summary>Drops the value typed into the open editor.</summary>
        public void CancelCurrentEdit()
        {
            HideEditor();
        }

        public TreeListColumn GetColumnByVisibleIndex(int visibleIndex)
        {
            return VisibleColumns.FirstOrDefault(c => c.VisibleIndex == visibleIndex);
        }

        public void InvalidateFocusedRowCells()
        {
            if (FocusedNode != null)
            {
                RefreshNode(FocusedNode);
            }
        }

        /// <summary>Writes an edited cell to its record through the data (bound mode); false when unbound.</summary>
        internal bool SetDataValue(TreeListNode node, TreeListColumn column, object value)
        {
            if (mData == null || node.Tag == null || string.IsNullOrEmpty(column.FieldName))
            {
                return false;
            }
            if (mDataSource is IVirtualTreeListData virtualData)
            {
                // a virtual source writes the node's own record (a child node's record is no item of the list)
                virtualData.VirtualTreeSetCellValue(new VirtualTreeSetCellValueInfo(node.Tag, column, node.GetValue(column), value));
                return true;
            }
            mData.SetValue(node.Id, column.FieldName, value);
            return true;
        }

        /// <summary>The editor of the cell: the column's, or what CustomNodeCellEdit and RaiseGetCustomNodeCellEdit choose.</summary>
        protected internal DevExpress.XtraEditors.Repository.RepositoryItem GetCellEdit(TreeListNode node, TreeListColumn column)
        {
            var e = new GetCustomNodeCellEditEventArgs(node, column, column.ColumnEdit);
            CustomNodeCellEdit?.Invoke(this, e);
            DevExpress.XtraEditors.Repository.RepositoryItem item = e.RepositoryItem;
            RaiseGetCustomNodeCellEdit(e, ref item);
            return item;
        }

        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        public event DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler InvalidValueException;
        public event DragObjectOverEventHandler DragObjectOver;
        public event KeyEventHandler EditorKeyDown;

        /// <summary>The number of shown rows (visible nodes).</summary>
        public int RowCount => GetVisibleNodes().Count;

        /// <summary>The index of the focused node among the shown rows.</summary>
        public int FocusedRowIndex
        {
            get { return FocusedNode == null ? -1 : GetVisibleNodes().IndexOf(FocusedNode); }
            set { FocusedNode = GetVisibleNodes().ElementAtOrDefault(value); }
        }

        /// <summary>Editing while an editor is open, else regular.</summary>
        public TreeListState State => mActiveEditor != null ? TreeListState.Editing : TreeListState.Regular;

        public void InvalidateNode(TreeListNode node)
        {
            if (node != null)
            {
                RefreshNode(node);
            }
            Invalidate();
        }

        public void ForceInitialize()
        {
            CreateControl();
        }

        /// <summary>Tells the handlers that an edited value was rejected; returns the arguments they saw.</summary>
        public DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs RaiseInvalidValueException(string errorText, object value)
        {
            var args = new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs(errorText, value);
            InvalidValueException?.Invoke(this, args);
            return args;
        }

        /// <summary>Asks the handlers where a dragged object may be dropped.</summary>
        public DragObjectOverEventArgs RaiseDragObjectOver(object dragObject, DragObjectDropInfo dropInfo)
        {
            var args = new DragObjectOverEventArgs(dragObject, dropInfo);
            DragObjectOver?.Invoke(this, args);
            return args;
        }

        /// <summary>Creates the view info; a subclass may return its own.</summary>
        protected virtual TreeListViewInfo CreateViewInfo()
        {
            return new TreeListViewInfo(this);
        }
    
        /// <summary>Raised while a cell's editor value changes.</summary>
        public event CellValueChangedEventHandler CellValueChanging;

        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();

        private FilterConditionCollection mFilterConditions;

        /// <summary>The filter: a node is shown when it or one of its child nodes meets every condition.</summary>
        public FilterConditionCollection FilterConditions
        {
            get
            {
                if (mFilterConditions == null)
                {
                    mFilterConditions = new FilterConditionCollection();
                    mFilterConditions.Changed += (s, e) => ApplyFilterConditions();
                }
                return mFilterConditions;
            }
        }

        private void ApplyFilterConditions()
        {
            BeginUpdate();
            try
            {
                foreach (Nodes.TreeListNode node in Nodes)
                {
                    ApplyFilterConditions(node);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        private bool ApplyFilterConditions(Nodes.TreeListNode node)
        {
            bool childShown = false;
            foreach (Nodes.TreeListNode child in node.Nodes)
            {
                childShown |= ApplyFilterConditions(child);
            }
            bool matches = true;
            foreach (FilterCondition condition in FilterConditions)
            {
                matches &= condition.Matches(node);
            }
            node.Visible = matches || childShown;
            return node.Visible;
        }

        public int RowHeight { get; set; }

        /// <summary>The first node whose record has the value in the field, or null.</summary>
        public Nodes.TreeListNode FindNodeByFieldValue(string fieldName, object value)
        {
            Nodes.TreeListNode found = null;
            NodesIterator.DoOperation(node =>
            {
                if (found == null && Equals(node.GetValue(fieldName), value))
                {
                    found = node;
                }
            });
            return found;
        }

        public event DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler ValidatingEditor;

        /// <summary>Paints the tree (here: keeps the images shown while dragging nodes).</summary>
        public DevExpress.XtraTreeList.Painter.TreeListPainter Painter { get; } = new DevExpress.XtraTreeList.Painter.TreeListPainter();

        /// <summary>A data source that hands the tree its nodes, cell values and edits itself (virtual mode).</summary>
        public interface IVirtualTreeListData
        {
            void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info);
            void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info);
            void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info);
        }

        public event GetSelectImageEventHandler GetSelectImage;

        /// <summary>Raised after the tree made its nodes again from the data source.</summary>
        public event EventHandler NodesReloaded;

        protected void RaiseNodesReloaded()
        {
            NodesReloaded?.Invoke(this, EventArgs.Empty);
        }

        public GetSelectImageEventArgs RaiseGetSelectImage(TreeListNode node)
        {
            var args = new GetSelectImageEventArgs(node, node.SelectImageIndex);
            GetSelectImage?.Invoke(this, args);
            return args;
        }

        /// <summary>The node at the index among the expanded (visible) nodes, or null.</summary>
        public TreeListNode GetNodeByVisibleIndex(int visibleIndex)
        {
            var visible = new List<TreeListNode>();
            CollectVisible(Nodes, visible);
            return visibleIndex >= 0 && visibleIndex < visible.Count ? visible[visibleIndex] : null;
        }

        private void CollectVisible(TreeListNodes nodes, List<TreeListNode> visible)
        {
            foreach (TreeListNode node in nodes)
            {
                visible.Add(node);
                if (node.Expanded)
                {
                    CollectVisible(node.Nodes, visible);
                }
            }
        }

        /// <summary>In virtual mode (the data source is an IVirtualTreeListData) the nodes of a record's children.</summary>
        private void AppendVirtualChildren(TreeListNode node, object record)
        {
            IVirtualTreeListData data = mDataSource as IVirtualTreeListData;
            if (data == null)
            {
                return;
            }
            var info = new VirtualTreeGetChildNodesInfo(record);
            data.VirtualTreeGetChildNodes(info);
            if (info.Children == null)
            {
                return;
            }
            IBindingList children = info.Children as IBindingList;
            if (children != null)
            {
                children.ListChanged -= OnDataListChanged;
                children.ListChanged += OnDataListChanged;
            }
            foreach (object child in info.Children)
            {
                TreeListNode childNode = node.Nodes.Add(new object[0]);
                childNode.Tag = child;
                RefreshNode(childNode);
                RaiseNodeAdded(childNode);
                AppendVirtualChildren(childNode, child);
            }
        }

        public event BeforeFocusNodeEventHandler BeforeFocusNode;

        public event CustomDrawColumnHeaderEventHandler CustomDrawColumnHeader;

        public object RootValue { get; set; }

        public string ImageIndexFieldName { get; set; } = "ImageIndex";

        public int TreeLevelWidth { get; set; } = 18;

        public LineStyle TreeLineStyle { get; set; }

        public DevExpress.XtraTreeList.StyleFormatConditions.TreeListFormatRuleCollection FormatRules { get; } = new DevExpress.XtraTreeList.StyleFormatConditions.TreeListFormatRuleCollection();

        /// <summary>
        /// All nodes, parents before their children.
        /// </summary>
        public List<TreeListNode> GetNodeList()
        {
            var result = new List<TreeListNode>();
            AddNodes(Nodes, result);
            return result;
        }

        private static void AddNodes(TreeListNodes nodes, List<TreeListNode> result)
        {
            foreach (TreeListNode node in nodes)
            {
                result.Add(node);
                AddNodes(node.Nodes, result);
            }
        }

        protected bool RaiseBeforeFocusNode(TreeListNode oldNode, TreeListNode node)
        {
            var args = new BeforeFocusNodeEventArgs(oldNode, node);
            BeforeFocusNode?.Invoke(this, args);
            return args.CanFocus;
        }

        protected bool RaiseCustomDrawColumnHeader(CustomDrawColumnHeaderEventArgs e)
        {
            CustomDrawColumnHeader?.Invoke(this, e);
            return e.Handled;
        }

        internal void RaiseColumnChanged(TreeListColumn column)
        {
            ColumnChanged?.Invoke(this, new ColumnChangedEventArgs(column));
        }
    }
}
