// Stand-in for DevExpress.XtraTreeList.Columns.TreeListColumnCollection (third-party DevExpress).
using System.Collections.ObjectModel;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        private readonly TreeList mTreeList;

        public TreeListColumnCollection(TreeList treeList)
        {
            mTreeList = treeList;
        }

        public TreeListColumn this[string fieldName] => ColumnByFieldName(fieldName);

        public TreeListColumn ColumnByFieldName(string fieldName)
        {
            foreach (TreeListColumn column in this)
            {
                if (column.FieldName == fieldName)
                {
                    return column;
                }
            }
            return null;
        }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns)
            {
                Add(column);
            }
        }

        protected override void InsertItem(int index, TreeListColumn item)
        {
            item.TreeList = mTreeList;
            base.InsertItem(index, item);
        }

        public TreeList TreeList
        {
            get { return mTreeList; }
        }
    }
}
