/*
 * Run over a tree list's nodes, this operation gathers the data record behind each expanded node
 * that has children, in visiting order.
 */
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace ZenraRo.BBGUI.SomeIP.Utilities
{
    /// <summary>
    /// Collects the expanded nodes of a tree list (by the node's record).
    /// </summary>
    internal class OperationSaveExpandedByObject : TreeListOperation
    {
        /// <summary>
        /// Records may be of any type, and the list is never cleared, so reusing one instance adds
        /// duplicates.
        /// </summary>
        private readonly ArrayList mExpandedPaths = new ArrayList();

        public ArrayList ExpandedPaths
        {
            get { return mExpandedPaths; }
        }

        public override void Execute(TreeListNode node)
        {
            // Leaves are skipped even when flagged expanded.
            if (node.HasChildren && node.Expanded)
            {
                mExpandedPaths.Add(node.TreeList.GetDataRecordByNode(node));
            }
        }
    }
}
