using System;
using System.Collections.Generic;

namespace JaldaNex.Graphic
{
    /// <summary>
    /// Contains informations about status of context menu entries.
    /// </summary>
    public class ContextMenuItemState
    {
        private bool mEnabled;
        private bool mVisible;

        /// <summary>
        /// Creates and initializes an instance of a ContextMenuItemState object.
        /// </summary>
        /// <param name="enabled">True if given item is enabled or false otherwise.</param>
        /// <param name="visible">True if given item is visible or false otherwise.</param>
        public ContextMenuItemState(bool enabled, bool visible)
        {
            mEnabled = enabled;
            mVisible = visible;
        }

        /// <summary>
        /// Gets a value indicating whether a given item is enabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return mEnabled;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a given item is visible.
        /// </summary>
        public bool Visible
        {
            get
            {
                return mVisible;
            }
        }
    }

    /// <summary>
    /// Provides data for changing states of context menu entries
    /// </summary>
    public class ContextMenuStateEventArgs : EventArgs
    {
        private List<ContextMenuItemState> mStates = new List<ContextMenuItemState>();

        /// <summary>
        /// Creates an initializes an instance of ContextMenuStateEvenArgs
        /// </summary>
        public ContextMenuStateEventArgs()
        {
        }


        /// <summary>
        /// Gets a list of ContextMenuItemState objects.
        /// </summary>
        public List<ContextMenuItemState> States
        {
            get
            {
                return mStates;
            }
        }
    }
}
