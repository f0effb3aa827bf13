namespace ZenraRo.SensorConfigurator.Source.UI.UserControls.Navigator.Support
{
    using System.Collections.Generic;
    using DevExpress.XtraTreeList.Nodes;

    /// <summary>
    /// This class represents all expanded nodes of a TreeList.
    /// </summary>
    internal class TreeListExpansionState
    {
        #region Fields
        /// <summary>
        /// Keyed by node name. A name that was never stored counts as collapsed.
        /// </summary>
        private Dictionary<string, bool> mStates;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeListExpansionState"/> class.
        /// </summary>
        public TreeListExpansionState()
        {
            this.Clear();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Forgets every stored state. The constructor calls this too, so mStates is never null.
        /// </summary>
        public void Clear()
        {
            this.mStates = new Dictionary<string, bool>();
        }

        /// <summary>
        /// Get the expanded state of the given node.
        /// </summary>
        /// <param name="name">The node to get the state of.</param>
        /// <returns>True if the node was expanded, False otherwise.</returns>
        public bool GetState(string name)
        {
            // A null, empty or unknown name yields false.
            return !string.IsNullOrEmpty(name) && this.mStates.ContainsKey(name) && this.mStates[name];
        }

        /// <summary>
        /// Set the expanded state of the given node.
        /// </summary>
        /// <param name="name">The node for which wants to set the state.</param>
        /// <param name="expanded">The expanded sate the node is to be set.</param>
        public void SetState(string name, bool expanded)
        {
            // Null and empty names are ignored. This also keeps a null key away from the
            // dictionary, which would throw.
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            if (this.mStates.ContainsKey(name))
            {
                this.mStates[name] = expanded;
            }
            else
            {
                this.mStates.Add(name, expanded);
            }
        }
        #endregion
    }
}
