/*
 * Reopens the nodes of a tree list whose ids are in a saved list. The tree list's node iterator
 * calls Execute for each node, and a node with children is expanded only when its Id, cast to
 * ulong, is in that list.
 */
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace ZenraRo.BBGUI.SomeIP.Utilities
{
    /// <summary>
    /// Expands the nodes of a tree list that OperationSaveExpandedById collected.
    /// </summary>
    internal class OperationLoadExpandedById : TreeListOperation
    {
        private readonly List<ulong> mExpandedPaths;

        public OperationLoadExpandedById(List<ulong> expandedPaths)
        {
            // A null list is treated as empty, so no node gets expanded.
            mExpandedPaths = expandedPaths ?? new List<ulong>();
        }

        public override void Execute(TreeListNode node)
        {
            // Leaf nodes are skipped even if their id was saved, and the lookup scans the whole
            // list once per node.
            if (node.HasChildren && mExpandedPaths.Contains((ulong)node.Id))
            {
                node.Expanded = true;
            }
        }
    }
}
