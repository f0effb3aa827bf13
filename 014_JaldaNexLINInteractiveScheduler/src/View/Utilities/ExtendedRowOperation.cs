namespace JaldaNex.LIN.InteractiveScheduler.View.Utilities
{
    using System;

    using DevExpress.XtraVerticalGrid.Rows;

    /// <summary>
    /// Extended <see cref="RowOperation"/>
    /// </summary>
    internal class ExtendedRowOperation : RowOperation 
    {
        /// <summary>
        /// The delegate executing the custom logic
        /// </summary>
        private readonly Action<BaseRow> mExecute;

        /// <summary>
        /// The delegate to break/continue iteration
        /// </summary>
        private readonly Predicate<BaseRow> mCanContinueIteration;

        /// <summary>
        /// The delegate to visit/skip child nodes of an object
        /// </summary>
        private readonly Predicate<BaseRow> mNeedsVisitChildren;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedRowOperation"/> class.
        /// </summary>
        /// <param name="execute">The delegate executing the custom logic</param>
        /// <param name="canContinueIteration">The delegate to break/continue iteration</param>
        /// <param name="needsVisitChildren">The delegate to visit/skip child nodes of an object</param>
        public ExtendedRowOperation(Action<BaseRow> execute, Predicate<BaseRow> canContinueIteration = null, Predicate<BaseRow> needsVisitChildren = null)
        {
            // Only the execute callback is required; both predicates are optional and default to
            // allowing everything.
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            mExecute = execute;
            // A null predicate here means the row walk runs to the end.
            mCanContinueIteration = canContinueIteration;
            // A null predicate here means child rows of every row are visited.
            mNeedsVisitChildren = needsVisitChildren;
        }

        /// <summary>
        /// Performs a custom operation
        /// </summary>
        /// <param name="row">The <see cref="BaseRow"/> instance to process</param>
        public override void Execute(BaseRow row)
        {
            // Runs once for each row that the vertical grid's traversal reaches.
            mExecute.Invoke(row);
        }

        /// <summary>
        /// Tests conditions to break/continue iteration
        /// </summary>
        /// <param name="row">The <see cref="BaseRow"/> instance to process</param>
        /// <returns><see langword="true"/> if the current iteration can be continued, otherwise <see langword="false"/>.</returns>
        public override bool CanContinueIteration(BaseRow row)
        {
            // Returning false stops the whole row traversal.
            return mCanContinueIteration == null || mCanContinueIteration.Invoke(row);
        }

        /// <summary>
        /// Tests conditions to visit/skip child nodes of the current node
        /// </summary>
        /// <param name="row">The <see cref="BaseRow"/> instance to process</param>
        /// <returns><see langword="true"/> if the current node has to be visited, otherwise <see langword="false"/>.</returns>
        public override bool NeedsVisitChildren(BaseRow row)
        {
            // Returning false skips only the child rows of this row.
            return mNeedsVisitChildren == null || mNeedsVisitChildren.Invoke(row);
        }
    }
}
