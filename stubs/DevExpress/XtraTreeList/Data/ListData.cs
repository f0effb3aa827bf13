// Stand-in for DevExpress.XtraTreeList.Data.ListData (third-party DevExpress): the records of a list data source; a
// record hangs under the record whose key field equals its parent field.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList.Data
{
    public class ListData : TreeListData
    {
        public ListData(TreeListDataHelper helper, IList list)
            : base(helper)
        {
            DataList = list;
        }

        public IList DataList { get; }

        public override object GetDataRow(int nodeID)
        {
            return DataList != null && nodeID >= 0 && nodeID < DataList.Count ? DataList[nodeID] : null;
        }

        protected internal override void CreateAllNodes()
        {
            if (DataList == null)
            {
                return;
            }
            object keyField = GetServiceFieldDescriptor(DataHelper.KeyFieldName);
            object parentField = GetServiceFieldDescriptor(DataHelper.ParentFieldName);
            if (keyField == null || parentField == null)
            {
                CreateRootNodes();
                return;
            }
            var keys = new Dictionary<object, int>();
            for (int i = 0; i < DataList.Count; i++)
            {
                object key = GetKeyValue(i, keyField);
                if (key != null && !keys.ContainsKey(key))
                {
                    keys.Add(key, i);
                }
            }
            var children = new Dictionary<int, List<int>>();
            var roots = new List<int>();
            for (int i = 0; i < DataList.Count; i++)
            {
                object parent = GetParentValue(i, parentField);
                int parentIndex;
                if (parent != null && keys.TryGetValue(parent, out parentIndex) && parentIndex != i)
                {
                    if (!children.ContainsKey(parentIndex))
                    {
                        children.Add(parentIndex, new List<int>());
                    }
                    children[parentIndex].Add(i);
                }
                else
                {
                    roots.Add(i);
                }
            }
            foreach (int root in roots)
            {
                CreateSubTree(root, null, children);
            }
        }

        protected object GetServiceFieldDescriptor(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName) || DataList == null)
            {
                return null;
            }
            return ListBindingHelper.GetListItemProperties(DataList).Find(fieldName, false);
        }

        protected object GetKeyValue(int recordIndex, object fieldDescriptor)
        {
            return ((PropertyDescriptor)fieldDescriptor).GetValue(DataList[recordIndex]);
        }

        protected object GetParentValue(int recordIndex, object fieldDescriptor)
        {
            return ((PropertyDescriptor)fieldDescriptor).GetValue(DataList[recordIndex]);
        }

        protected void CreateRootNodes()
        {
            for (int i = 0; i < DataList.Count; i++)
            {
                DataHelper.CreateNode(i, null);
            }
        }

        private void CreateSubTree(int index, Nodes.TreeListNode parentNode, Dictionary<int, List<int>> children)
        {
            Nodes.TreeListNode node = DataHelper.CreateNode(index, parentNode);
            List<int> list;
            if (children.TryGetValue(index, out list))
            {
                foreach (int child in list)
                {
                    CreateSubTree(child, node, children);
                }
            }
        }
    }
}
