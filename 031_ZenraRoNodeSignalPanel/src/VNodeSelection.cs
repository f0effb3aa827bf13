using System;
using Vector.COMdbLib;

namespace ZenraRo.NodeSignalPanel
{
    /// <summary>
    /// Represents a node and if it is selected for display in the panel
    /// </summary>
    internal class VNodeSelection
    {
        #region Constructors

        /// <summary>
        /// The parent list starts as null and is set when the item is inserted into a
        /// VNodeSelectionList.
        /// </summary>
        public VNodeSelection(INode dbNode, bool activated)
        {
            mDbNode = dbNode;
            mActivated = activated;
            mParentList = null;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The list this node selection is assigned to
        /// </summary>
        public VNodeSelectionList ParentList
        {
            get { return mParentList; }
            set { mParentList = value; }
        }

        /// <summary>
        /// The instance of INode representing this node
        /// </summary>
        public INode Node
        {
            get { return mDbNode; }
        }

        /// <summary>
        /// Defines if the node is selected for display in the panel
        /// </summary>
        public bool Activated
        {
            get { return mActivated; }
            // Changing this flag does not raise any event. Callers must call
            // InvokeOnNodeSelectionListChanged on the list to trigger a reload.
            set { mActivated = value; }
        }

        /// <summary>
        /// The name of the node
        /// </summary>
        public String Name
        {
            get { return mDbNode.Name; }
        }

        #endregion

        #region Public methods

        public override string ToString()
        {
            return mDbNode.Name;
        }

        #endregion

        #region Private attributes

        private INode mDbNode;

        private bool mActivated;

        private VNodeSelectionList mParentList;

        #endregion
    }
}
