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
            TreeNode = new TreeNode { Tag = this };
            UpdateText();
        }

        public TreeList TreeList { get; }
        public TreeListNode ParentNode { get; }
        public TreeListNodes Nodes { get; }
        public object Tag { get; set; }
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;
        public bool HasChildren => Nodes.Count > 0;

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
            get { return TreeNode.Checked ? CheckState.Checked : CheckState.Unchecked; }
            set { TreeNode.Checked = value == CheckState.Checked; }
        }

        public bool Checked
        {
            get { return TreeNode.Checked; }
            set { TreeNode.Checked = value; }
        }

        public bool Selected => TreeList.Selection.Contains(this);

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
            if (TreeList.IsBound && !string.IsNullOrEmpty(column.FieldName) && !mValues.ContainsKey(column))
            {
                return GetValue(column.FieldName);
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
            return column?.ColumnEdit != null ? column.ColumnEdit.GetDisplayText(value) : value?.ToString() ?? "";
        }

        public void SetValue(TreeListColumn column, object value)
        {
            if (column == null)
            {
                return;
            }
            mValues[column] = value;
            UpdateText();
            TreeList.RaiseCellValueChanged(this, column, value);
        }

        internal void UpdateText()
        {
            TreeNode.Text = string.Join("   ", TreeList.VisibleColumns.Select(GetDisplayText));
        }
    
        /// <summary>Index of the node's record in the data source (bound mode), else the order of creation.</summary>
        public int Id { get; internal set; }

        public TreeListNode NextVisibleNode => TreeNode.NextVisibleNode?.Tag as TreeListNode;

        public TreeListNode PrevVisibleNode => TreeNode.PrevVisibleNode?.Tag as TreeListNode;

        public object this[object columnID]
        {
            get { return columnID is TreeListColumn column ? GetValue(column) : GetValue(columnID as string); }
        }

        /// <summary>The value of a field of the node's record.</summary>
        public object GetValue(string fieldName)
        {
            object record = TreeList.GetDataRecordByNode(this);
            if (record == null || string.IsNullOrEmpty(fieldName) || record == this)
            {
                return null;
            }
            System.ComponentModel.PropertyDescriptor property = System.ComponentModel.TypeDescriptor.GetProperties(record).Find(fieldName, false);
            return property?.GetValue(record);
        }
    }
}
