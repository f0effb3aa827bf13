/*
 * Reopens nodes of a tree list by their data record rather than by node id. For each node handed
 * to Execute, the node's record is looked up in a saved list, and a node with children is expanded
 * on a match.
 */
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace ZenraRo.BBGUI.SomeIP.Utilities
{
    /// <summary>
    /// Expands the nodes of a tree list that OperationSaveExpandedByObject collected.
    /// </summary>
    internal class OperationLoadExpandedByObject : TreeListOperation
    {
        private readonly ArrayList mExpandedPaths;

        public OperationLoadExpandedByObject(ArrayList expandedPaths)
        {
            // A null list is treated as empty, so no node gets expanded.
            mExpandedPaths = expandedPaths ?? new ArrayList();
        }

        public override void Execute(TreeListNode node)
        {
            // ArrayList.Contains compares with Equals, so a record matches only if it equals a
            // saved one, which means by reference unless the record type overrides Equals.
            if (node.HasChildren && mExpandedPaths.Contains(node.TreeList.GetDataRecordByNode(node)))
            {
                node.Expanded = true;
            }
        }
    }
}
