using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraTreeList.Nodes;

namespace ZenraRo.Debugger
{
    class TreeListNodeVariable : TreeListNode, IDisposable
    {
        public delegate IVariable GetVariableFromModelHandler(String oVaribaleId);
        public delegate void AppendSubVariableNodesToTreeListHandler(IEnumerable<IVariable> oVariableList, TreeListNode oParentNode);

        private GetVariableFromModelHandler mGetVariableFromModelHandler;
        private AppendSubVariableNodesToTreeListHandler mAppendSubVariableNodesToTreeListHandler;

        public TreeListNodeVariable(int id, TreeListNodes owner, IVariable oVariable, GetVariableFromModelHandler oGetVariableFromModelHandler, AppendSubVariableNodesToTreeListHandler oAppendSubVariablesToTreeListHandler)
            : base(id, owner)
        {
            mGetVariableFromModelHandler = oGetVariableFromModelHandler;
            mAppendSubVariableNodesToTreeListHandler = oAppendSubVariablesToTreeListHandler;

            Connect(oVariable);
        }

        public bool TryReconnectWatchedVariableIfNecessary()
        {
            // Only valid for nodes whose Tag is a WatchedVariable; a null inner variable means the
            // watched entry was disconnected by Disconnect and is waiting for a model variable
            // with the same Id.
            if ((Variable as WatchedVariable).Variable == null)
            {
                IVariable oVariable = mGetVariableFromModelHandler(Variable.Id);
                if (oVariable != null)
                {
                    Connect(oVariable);
                    // The reconnected variable may carry a different data type, so the displayed
                    // column is refreshed.
                    SetValue("DataType", Variable.DataType);
                    return true;
                }
            }
            return false;
        }

        public void AppendChildNodes()
        {
            mAppendSubVariableNodesToTreeListHandler(Variable.SubVariables, this);
        }

        public void DeleteChildNodes()
        {
            TreeList.BeginUnboundLoad();

            // Each child is disposed first so it unsubscribes from its variable's events before
            // being dropped.
            foreach (TreeListNodeVariable oVariableNode in this.Nodes)
            {
                oVariableNode.Dispose();
            }
            Nodes.Clear();
            // After clearing, the expander reflects whether the variable still reports
            // sub-variables, so the row can be expanded again later.
            HasChildren = Variable.HasSubVariables;

            TreeList.EndUnboundLoad();
        }

        public IVariable Variable
        {
            get
            {
                return (IVariable)this.Tag;
            }
            // For a watched entry the wrapper stays in Tag and only its inner variable is swapped,
            // so the row keeps its identity across reconnects.
            private set
            {
                if (this.Tag is WatchedVariable)
                {
                    (this.Tag as WatchedVariable).Variable = value;
                }
                else
                {
                    this.Tag = value;
                }
            }
        }

        public void Dispose()
        {
            Disconnect();

            foreach (TreeListNodeVariable oVariableNode in this.Nodes)
            {
                oVariableNode.Dispose();
            }
        }

        private void Connect(IVariable oVariable)
        {
            Variable = oVariable;
            Variable.Destroying += OnDestroy;
            Variable.SubVariablesDestroyed += OnSubVariablesDestroyed;
        }

        /// <summary>
        /// Handlers must be removed before the inner watched variable is cleared, since Variable
        /// still points at the wrapper whose events were subscribed.
        /// </summary>
        private void Disconnect()
        {
            Variable.Destroying -= OnDestroy;
            Variable.SubVariablesDestroyed -= OnSubVariablesDestroyed;

            if (Variable is WatchedVariable)
            {// If a variable is destroyed, make sure that the lifecycle of watched variables with the same path is respected
                (Variable as WatchedVariable).Variable = null;
            }
        }

        private void OnSubVariablesDestroyed()
        {
            // A collapsed node has no child rows to rebuild; only the expander button is kept in
            // step with the variable.
            if (Expanded == true)
            {
                TreeList.BeginUnboundLoad();

                // The node that is destroyed could be the focused node => get possible focused node
                string focusedNodeId = String.Empty;
                if (TreeList.FocusedNode != null)
                {
                    if (Nodes.Contains(TreeList.FocusedNode) == true)
                    { // One of this node's sub variables has the focus
                        TreeListNodeVariable oFocusedNode = TreeList.FocusedNode as TreeListNodeVariable;
                        if (oFocusedNode != null)
                        {
                            focusedNodeId = oFocusedNode.Variable.Id;
                        }
                    }
                }

                DeleteChildNodes();

                // Re-insert child nodes
                AppendChildNodes();

                // restore focused node
                if (!String.IsNullOrEmpty(focusedNodeId))
                {
                    // Children were rebuilt as new node objects, so focus is restored by matching
                    // the variable Id rather than by node reference.
                    TreeListNodeVariable oFocusedNode = (from e in Nodes.OfType<TreeListNodeVariable>() where e.Variable.Id == focusedNodeId select e).FirstOrDefault();
                    if (oFocusedNode != null)
                    {
                        TreeList.FocusedNode = oFocusedNode;
                    }
                }

                // A focused node whose TreeList differs from this list has been removed with the
                // old children; focus then falls back to this node.
                if (TreeList.FocusedNode != null && TreeList.FocusedNode.TreeList != TreeList)
                {
                    TreeList.FocusedNode = this; // Fallback solution if focused node is neither this node nor a subnode of this node
                }

                TreeList.EndUnboundLoad();// Ok, it seems that reinserting the same child nodes is optimized. But there may be cases where the list changes notifications comes in a seemingly unstructured order.
            }
            else
            {
                if (HasChildren == true)
                { // Does node have no more sub variables
                    if (Variable.HasSubVariables == false)
                    {
                        HasChildren = false;// Remove expander button
                    }
                }
                else
                { // Has node sub variables
                    if (Variable.HasSubVariables == true)
                    { // This situation occurs if a user clears a watched variable which structure is changing over time.
                        HasChildren = true; // Reinsert expander button
                    }
                }
            }
        }

        private void OnDestroy()
        {
            // Watched entries stay in the tree so they can be reconnected later; other rows are
            // removed here.
            if (!(Variable is WatchedVariable))
            {// Variables are always removed through sub variable notification
                // Watched variables are not removed from the tree - they are held back for later reconnect
                if (TreeList != null)
                {
                    TreeList.DeleteNode(this);
                }
            }
            // Dispose runs for both kinds of entry, unsubscribing this node and its children from
            // their variables.
            Dispose();
        }
    }
}
