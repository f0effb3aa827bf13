namespace JaldaNex.LIN.InteractiveScheduler.View.Utilities
{
    using System;

    using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

    /// <summary>
    /// Event arguments when resolving the item to be cloned
    /// </summary>
    public class ResolveCloneableObjectEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the ITreeListItem to be cloned
        /// </summary>
        public ITreeListItem TreeListItem { get; private set; }

        /// <summary>
        /// Gets or sets the ICloneableObject result the clone operation will be based on
        /// </summary>
        public ICloneableObject Result { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the event is handled
        /// </summary>
        public bool Handled { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResolveCloneableObjectEventArgs"/> class.
        /// </summary>
        /// <param name="treeListItem">The ITreeListItem to be cloned</param>
        public ResolveCloneableObjectEventArgs(ITreeListItem treeListItem)
        {
            // The item is fixed at construction; the handler answers by setting Result and, where
            // used, Handled.
            TreeListItem = treeListItem;
        }
    }
}
