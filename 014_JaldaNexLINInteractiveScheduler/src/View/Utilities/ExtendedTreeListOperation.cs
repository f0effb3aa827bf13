namespace JaldaNex.LIN.InteractiveScheduler.View.Utilities
{
    using System;

    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.Nodes.Operations;

    /// <summary>
    /// Extended <see cref="TreeListOperation"/>
    /// </summary>
    internal class ExtendedTreeListOperation : TreeListOperation 
    {
        /// <summary>
        /// The delegate executing the custom logic
        /// </summary>
        private readonly Action<TreeListNode> mExecute;

        /// <summary>
        /// The delegate to break/continue iteration
        /// </summary>
        private readonly Predicate<TreeListNode> mCanContinueIteration;

        /// <summary>
        /// The delegate to visit/skip child nodes of an object
        /// </summary>
        private readonly Predicate<TreeListNode> mNeedsVisitChildren;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedTreeListOperation"/> class.
        /// </summary>
        /// <param name="execute">The delegate executing the custom logic</param>
        /// <param name="canContinueIteration">The delegate to break/continue iteration</param>
        /// <param name="needsVisitChildren">The delegate to visit/skip child nodes of an object</param>
        public ExtendedTreeListOperation(Action<TreeListNode> execute, Predicate<TreeListNode> canContinueIteration = null, Predicate<TreeListNode> needsVisitChildren = null)
        {
            // Only the execute callback is required; the two predicates may be null.
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            mExecute = execute;
            // A null predicate here means that iteration never stops early.
            mCanContinueIteration = canContinueIteration;
            // A null predicate here means that every child node is visited.
            mNeedsVisitChildren = needsVisitChildren;
        }

        /// <summary>
        /// Performs a custom operation
        /// </summary>
        /// <param name="node">The <see cref="TreeListNode"/> instance to process</param>
        public override void Execute(TreeListNode node)
        {
            // Runs once for each node the traversal reaches, in the order the tree list walks its
            // nodes.
            mExecute.Invoke(node);
        }

        /// <summary>
        /// Tests conditions to break/continue iteration
        /// </summary>
        /// <param name="node">The <see cref="TreeListNode"/> instance to process</param>
        /// <returns><see langword="true"/> if the current iteration can be continued, otherwise <see langword="false"/>.</returns>
        public override bool CanContinueIteration(TreeListNode node)
        {
            // Returning false ends the whole traversal, not only the current branch.
            return mCanContinueIteration == null || mCanContinueIteration.Invoke(node);
        }

        /// <summary>
        /// Tests conditions to visit/skip child nodes of the current node
        /// </summary>
        /// <param name="node">The <see cref="TreeListNode"/> instance to process</param>
        /// <returns><see langword="true"/> if the current node has to be visited, otherwise <see langword="false"/>.</returns>
        public override bool NeedsVisitChildren(TreeListNode node)
        {
            // Returning false skips only the subtree below this node; its siblings are still
            // visited.
            return mNeedsVisitChildren == null || mNeedsVisitChildren.Invoke(node);
        }
    }
}
