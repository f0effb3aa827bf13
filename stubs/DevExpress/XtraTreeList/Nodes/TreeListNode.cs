// Stand-in for DevExpress.XtraTreeList.Nodes.TreeListNode (third-party DevExpress): a node with a value per column; its
// TreeNode shows the values of the visible columns.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private readonly Dictionary<TreeListColumn, object> mValues = new Dictionary<TreeListColumn, object>();
        private readonly object[] mInitialValues;

        internal TreeListNode(TreeList treeList, TreeListNode parentNode, object[] values)
        {
            TreeList = treeList;
            ParentNode = parentNode;
            mInitialValues = values ?? new object[0];
            Nodes = new TreeListNodes(treeList, this);
            // This stub backs each node with a WinForms TreeNode whose Tag points back to the
            // node; DevExpress nodes have no TreeNode, because its TreeList draws its own rows.
            TreeNode = new TreeNode { Tag = this };
            UpdateText();
        }

        public TreeList TreeList { get; }
        public TreeListNode ParentNode { get; }
        public TreeListNodes Nodes { get; }
        public object Tag { get; set; }
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

        /// <summary>The TreeNode that shows this node.</summary>
        public TreeNode TreeNode { get; }

        public bool Expanded
        {
            get { return TreeNode.IsExpanded; }
            set
            {
                if (value)
                {
                    TreeNode.Expand();
                }
                else
                {
                    TreeNode.Collapse();
                }
            }
        }

        public CheckState CheckState
        {
            // Indeterminate reads and sets as Unchecked in this stub, because a TreeNode has only
            // Checked; DevExpress nodes keep all three check states.
            get { return TreeNode.Checked ? CheckState.Checked : CheckState.Unchecked; }
            set { TreeNode.Checked = value == CheckState.Checked; }
        }

        public bool Checked
        {
            get { return TreeNode.Checked; }
            set { TreeNode.Checked = value; }
        }

        public bool Selected
        {
            get { return TreeList.Selection.Contains(this); }
            set { if (value) { TreeList.Selection.Add(this); } else { TreeList.Selection.Remove(this); } }
        }

        public void ExpandAll()
        {
            TreeNode.ExpandAll();
        }

        public object GetValue(TreeListColumn column)
        {
            if (column == null)
            {
                return null;
            }
            // In this stub a bound node's record sits in Tag, and cells read its properties by
            // reflection; DevExpress leaves Tag to the caller and reads values through the data
            // source.
            if (TreeList.DataSource != null && Tag != null && !string.IsNullOrEmpty(column.FieldName))
            {
                return ReadField(Tag, column.FieldName);
            }
            if (mValues.TryGetValue(column, out object value))
            {
                return value;
            }
            int index = TreeList.Columns.IndexOf(column);
            return index >= 0 && index < mInitialValues.Length ? mInitialValues[index] : null;
        }

        public string GetDisplayText(TreeListColumn column)
        {
            object value = GetValue(column);
            DevExpress.XtraEditors.Repository.RepositoryItem edit = column == null ? null : TreeList.GetCellEdit(this, column);
            return edit != null ? edit.GetDisplayText(value) : value?.ToString() ?? "";
        }

        public void SetValue(TreeListColumn column, object value)
        {
            if (column == null)
            {
                return;
            }
            if (!TreeList.SetDataValue(this, column, value))
            {
                mValues[column] = value;
            }
            UpdateText();
            TreeList.RaiseCellValueChanged(this, column, value);
        }

        internal void UpdateText()
        {
            // The visible columns' values show as one TreeNode text, joined by three spaces,
            // rather than as separate cells as in DevExpress.
            TreeNode.Text = string.Join("   ", TreeList.VisibleColumns.Select(GetDrawnText));
        }

        /// <summary>The text the cell shows: none where a CustomDrawNodeCell handler drew the cell of a node in the tree.</summary>
        internal string GetDrawnText(TreeListColumn column)
        {
            return TreeNode.TreeView != null && TreeList.RaiseCustomDrawNodeCell(this, column) ? "" : GetDisplayText(column);
        }

        private bool mHasChildrenSet;
        private bool mVisible = true;
        private static readonly object sPlaceholderTag = new object();

        /// <summary>
        /// A node a CreateCustomNode handler creates; AppendNode fills in its values and tag.
        /// </summary>
        protected TreeListNode(int id, TreeListNodes owner)
        {
            TreeList = owner.TreeList;
            ParentNode = owner.ParentNode;
            mInitialValues = new object[0];
            Id = id;
            Nodes = new TreeListNodes(TreeList, this);
            TreeNode = new TreeNode { Tag = this };
        }

        public int Id { get; internal set; }

        /// <summary>
        /// Shows the expand button before the children are added (they are added when the node expands).
        /// </summary>
        public bool HasChildren
        {
            get { return Nodes.Count > 0 || mHasChildrenSet; }
            set
            {
                mHasChildrenSet = value;
                TreeNode placeholder = TreeNode.Nodes.Count == 1 && TreeNode.Nodes[0].Tag == sPlaceholderTag ? TreeNode.Nodes[0] : null;
                // An empty placeholder child TreeNode makes the TreeView show the expand button in
                // this stub; DevExpress shows the button with no child at all.
                if (value && Nodes.Count == 0 && TreeNode.Nodes.Count == 0)
                {
                    TreeNode.Nodes.Add(new TreeNode { Tag = sPlaceholderTag });
                }
                else if (!value && placeholder != null)
                {
                    placeholder.Remove();
                }
            }
        }

        /// <summary>
        /// Whether the node is shown (a filter hides nodes).
        /// </summary>
        public bool Visible
        {
            get { return mVisible; }
            set
            {
                if (mVisible == value)
                {
                    return;
                }
                mVisible = value;
                TreeListNodes owner = ParentNode != null ? ParentNode.Nodes : TreeList.Nodes;
                owner.UpdateVisibility(this);
            }
        }

        /// <summary>
        /// The value of a column given as TreeListColumn, column index, field name or column name; a bound node
        /// without such a column reads the field of its record.
        /// </summary>
        public object this[object columnID]
        {
            get
            {
                TreeListColumn column = FindColumn(columnID);
                if (column != null)
                {
                    return GetValue(column);
                }
                return columnID is string field ? ReadField(Tag, field) : null;
            }
            set
            {
                SetValue(columnID, value);
            }
        }

        public void SetValue(object columnID, object value)
        {
            SetValue(FindColumn(columnID), value);
        }

        internal void SetInitialValues(object[] values)
        {
            for (int i = 0; values != null && i < values.Length && i < TreeList.Columns.Count; i++)
            {
                mValues[TreeList.Columns[i]] = values[i];
            }
            UpdateText();
        }

        internal static bool IsPlaceholder(TreeNode node)
        {
            return node != null && node.Tag == sPlaceholderTag;
        }

        internal static object ReadField(object record, string field)
        {
            System.Reflection.PropertyInfo property = record != null && !string.IsNullOrEmpty(field) ? record.GetType().GetProperty(field) : null;
            if (property == null && record != null)
            {
                // an interface's property (records are often seen through an interface)
                foreach (System.Type type in record.GetType().GetInterfaces())
                {
                    property = type.GetProperty(field);
                    if (property != null)
                    {
                        break;
                    }
                }
            }
            return property != null ? property.GetValue(record, null) : null;
        }

        private TreeListColumn FindColumn(object columnID)
        {
            if (columnID is TreeListColumn column)
            {
                return column;
            }
            if (columnID is int index)
            {
                return index >= 0 && index < TreeList.Columns.Count ? TreeList.Columns[index] : null;
            }
            string name = columnID as string;
            return name == null ? null : TreeList.Columns.FirstOrDefault(c => c.FieldName == name) ?? TreeList.Columns.FirstOrDefault(c => c.Name == name);
        }

        /// <summary>The value of a field of the node's record.</summary>
        public object GetValue(string fieldName)
        {
            return ReadField(Tag, fieldName);
        }

        public TreeListNode FirstNode => Nodes.FirstNode;
        public TreeListNode LastNode => Nodes.LastNode;
        public TreeListNode NextVisibleNode => TreeNode.NextVisibleNode?.Tag as TreeListNode;
        public TreeListNode PrevVisibleNode => TreeNode.PrevVisibleNode?.Tag as TreeListNode;

        public int ImageIndex
        {
            get { return TreeNode.ImageIndex; }
            set { TreeNode.ImageIndex = value; }
        }

        public int SelectImageIndex
        {
            get { return TreeNode.SelectedImageIndex; }
            set { TreeNode.SelectedImageIndex = value; }
        }

        /// <summary>The next node of the same parent, null for the last.</summary>
        public TreeListNode NextNode => TreeNode.NextNode?.Tag as TreeListNode;

        /// <summary>The previous node of the same parent, null for the first.</summary>
        public TreeListNode PrevNode => TreeNode.PrevNode?.Tag as TreeListNode;

        public bool Focused => TreeList.FocusedNode == this;

        public string GetDisplayText(string fieldName)
        {
            TreeListColumn column = TreeList.Columns.ColumnByFieldName(fieldName);
            return column == null ? string.Empty : GetDisplayText(column);
        }

        /// <summary>The top level node this node belongs to.</summary>
        public TreeListNode RootNode
        {
            get { return ParentNode == null ? this : ParentNode.RootNode; }
        }
    }
}
