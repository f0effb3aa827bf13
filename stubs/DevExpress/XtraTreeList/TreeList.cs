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

        public TreeList()
        {
            Nodes = new TreeListNodes(this, null);
            Columns = new TreeListColumnCollection(this);
            OptionsView = new TreeListOptionsView(this);
            ViewInfo = new TreeListViewInfo(this);
            HideSelection = false;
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
        public List<TreeListColumn> VisibleColumns => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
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
            get { return (SelectedNode?.Tag) as TreeListNode; }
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
                    FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(old, value));
                }
            }
        }

        public int TopVisibleNodeIndex
        {
            get { return TopNode?.Tag is TreeListNode node ? GetVisibleIndexByNode(node) : 0; }
            set
            {
                TreeListNode node = GetVisibleNodes().ElementAtOrDefault(value);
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
                return !e.Cancel;
            }
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            TreeListNodes nodes = parentNode != null ? parentNode.Nodes : Nodes;
            return nodes.Add(nodeData as object[] ?? new[] { nodeData });
        }

        public object GetDataRecordByNode(TreeListNode node)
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
                info.Column = FocusedColumn;
            }
            else
            {
                info.HitInfoType = HitInfoType.Empty;
            }
            return info;
        }

        public void BeginSort()
        {
        }

        public void EndSort()
        {
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        public void ShowEditor()
        {
            if (mActiveEditor != null || !CanShowEditor)
            {
                return;
            }
            TreeListNode node = FocusedNode;
            TreeListColumn column = FocusedColumn;
            RepositoryItem item = column.ColumnEdit ?? new RepositoryItemTextEdit();
            BaseEdit editor = item.CreateEditor();
            editor.EditValue = node.GetValue(column);
            Rectangle bounds = node.TreeNode.Bounds;
            editor.Bounds = new Rectangle(bounds.X, bounds.Y, Math.Max(column.Width, ClientSize.Width - bounds.X), Math.Max(bounds.Height, 20));
            editor.KeyDown += ActiveEditor_KeyDown;
            mActiveEditor = editor;
            mEditorNode = node;
            mEditorColumn = column;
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
            Controls.Remove(editor);
            editor.Dispose();
            Focus();
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseCellValueChanged(TreeListNode node, TreeListColumn column, object value)
        {
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(node, column, value));
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            TreeListNode node = e.Node?.Tag as TreeListNode;
            if (!OptionsSelection.MultiSelect || (ModifierKeys & (Keys.Control | Keys.Shift)) == 0)
            {
                Selection.Clear();
            }
            Selection.Add(node);
            if (node != mLastFocusedNode)
            {
                TreeListNode old = mLastFocusedNode;
                mLastFocusedNode = node;
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, node));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right)
            {
                var args = new PopupMenuShowingEventArgs(new TreeListMenu(this, TreeListMenuType.Node), e.Location);
                PopupMenuShowing?.Invoke(this, args);
                if (args.Allow && args.Menu != null)
                {
                    args.Menu.Show(this, e.Location);
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && mActiveEditor == null && (e.KeyCode == Keys.F2 || e.KeyCode == Keys.Enter))
            {
                ShowEditor();
                e.Handled = mActiveEditor != null;
            }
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
        }
    }
}
