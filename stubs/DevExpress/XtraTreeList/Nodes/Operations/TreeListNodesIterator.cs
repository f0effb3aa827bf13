// Stand-in for DevExpress.XtraTreeList.Nodes.Operations.TreeListNodesIterator (third-party DevExpress): runs an
// operation on every node of a tree list, children after their parent.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    public class TreeListNodesIterator
    {
        private readonly TreeList mTreeList;

        public TreeListNodesIterator(TreeList treeList)
        {
            mTreeList = treeList;
        }

        public void DoOperation(Action<TreeListNode> operation)
        {
            var nodes = new List<TreeListNode>();
            Collect(mTreeList.Nodes, nodes);
            foreach (TreeListNode node in nodes)
            {
                operation(node);
            }
        }

        private static void Collect(TreeListNodes nodes, List<TreeListNode> result)
        {
            foreach (TreeListNode node in nodes)
            {
                result.Add(node);
                Collect(node.Nodes, result);
            }
        }
    
        public void DoOperation(TreeListOperation operation)
        {
            // Execute runs on every node; this stub never asks CanContinueIteration or
            // NeedsVisitChildren, which DevExpress's iterator checks.
            DoOperation(operation.Execute);
        }
    }
}
