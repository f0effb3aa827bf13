using System;
using System.Linq;
using JaldaNex.DatabaseUtils;
using Vector.COMdbLib;

namespace ZenraRo.NodeSignalPanel
{
    /// <summary>
    /// Encapsulates a database node which can receive signals/messages.
    /// </summary>
    class VRxNode : IData
    {
        private VSignalList mSignalList;
        private VMessageList mTxMessageList;
        private INode mDatabaseNode;

        /// <summary>
        /// Node name
        /// </summary>
        private string mName;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="databaseNode">Database node this object encapsulates</param>
        public VRxNode(INode databaseNode)
        {
            // The lists are created before any signal is added, so the properties never return
            // null.
            mSignalList = new VSignalList();
            mTxMessageList = new VMessageList();
            mDatabaseNode = databaseNode;
            // The name is copied once at construction and does not follow later renames of the
            // database node.
            mName = mDatabaseNode.Name;
        }

        /// <summary>
        /// Enables/Disables all signals of the node, that are defined as settable signals. 
        /// (This method is relevant for the editor grids: initiating all the grid-checkboxes to the right values)
        /// </summary>
        public void Enable(bool enable)
        {
            foreach (var signal in mSignalList)
            {
                signal.Enable(enable);
            }
        }

        /// <summary>
        /// Checks whether any signal is enabled. 
        /// </summary>
        public bool IsEnabled()
        {
            // Returns false for a node with no signals, even after Enable(true).
            foreach (var signal in mSignalList)
            {
                if (signal.IsEnabled())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Name-Property
        /// </summary>
        public string Name
        {
            get { return mName; }
        }

        /// <summary>
        /// SignalList-Property
        /// </summary>
        public VSignalList SignalList
        {
            get { return mSignalList; }
        }

        /// <summary>
        /// Adds a signal to the node.
        /// </summary>
        public void AddSignal(VSignal signal)
        {
            mSignalList.Add(signal);
            if (!mTxMessageList.Contains(signal.TxMessage))
            {
                mTxMessageList.Add(signal.TxMessage);
            }
        }

        public INode DatabaseNode
        {
            get { return mDatabaseNode; }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so changes made by callers affect this node.
        /// </summary>
        public VMessageList GetTxMessageList()
        {
            return mTxMessageList;
        }
    }
}
