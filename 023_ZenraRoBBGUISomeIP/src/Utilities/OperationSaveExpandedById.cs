using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace ZenraRo.BBGUI.SomeIP.Utilities
{
    /// <summary>
    /// Collects the expanded nodes of a tree list (by the node's id).
    /// </summary>
    internal class OperationSaveExpandedById : TreeListOperation
    {
        private readonly List<ulong> mExpandedPaths = new List<ulong>();

        public List<ulong> ExpandedPaths
        {
            get { return mExpandedPaths; }
        }

        public override void Execute(TreeListNode node)
        {
            // Leaf nodes are skipped because expanding them has no visible effect.
            if (node.HasChildren && node.Expanded)
            {
                mExpandedPaths.Add((ulong)node.Id);
            }
        }
    }
}
