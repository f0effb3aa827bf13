/*
 * Fills a tree list with rows for the frames of a single node, or of every node in a node list,
 * and keeps those rows in step with later changes. In single-node mode only frame rows are
 * created, and each one is marked as a root row. In list mode each node gets a root row and its
 * frames are added as non-root rows. ListChanged handlers on the node list and on each node's
 * frame list add or remove rows as items are added or deleted. Dispose detaches those handlers and
 * removes the rows.
 */
using System;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.View.Controls;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;
using System.ComponentModel;

namespace JaldaNex.LIN.InteractiveScheduler.View.DataAdapters
{
    /// <summary>
    ///   <para>Applies the DataAdapter design pattern to a Frame container binding to a ExtendedTreeList.</para>
    /// </summary>
    internal class FramesTreeListDataAdapter : BaseDataAdapter<FramesTreeListData>
    {
        private readonly INode mNode;
        private readonly INodeList mNodeList;


        public FramesTreeListDataAdapter(ExtendedTreeList treeList, ICloneableObject frameContainer)
            : base(treeList)
        {
            if (frameContainer == null)
            {
                throw new ArgumentNullException("frameContainer");
            }
            else if (frameContainer is INode)
            {
                this.mNode = (INode)frameContainer;
            }

            // This is an independent if, so an object implementing both interfaces sets both
            // fields. The later mNode check then treats it as a single node.
            if (frameContainer is INodeList)
            {
                this.mNodeList = (INodeList)frameContainer;
            }

            if (mNode == null && mNodeList == null)
            {
                throw new ArgumentException("The parameter must be of type 'INode' or 'INodeList'.", "frameContainer");
            }

            if (mNode != null)
            {
                AddNodeToList(mNode, false);
            }
            else
            {
                // The handler is attached before the existing nodes are walked, so nodes added
                // later also get rows.
                mNodeList.ListChanged += new ListChangedEventHandler(mNodeList_ListChanged);

                foreach (INode node in mNodeList)
                {
                    AddNodeToList(node, true);
                }
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mNode != null)
                {
                    RemoveNodeFromList(mNode);
                }
                else
                {
                    // Removing a newly created delegate works because delegate equality compares
                    // the target and the method, so this removes the handler attached in the
                    // constructor.
                    mNodeList.ListChanged -= new ListChangedEventHandler(mNodeList_ListChanged);

                    foreach (INode node in mNodeList)
                    {
                        RemoveNodeFromList(node);
                    }
                }
            }
        }

        private void AddNodeToList(INode node, bool createParentNode)
        {
            // One handler is shared by the frame lists of all nodes, so a frame added to any node
            // produces a row.
            node.Frames.ListChanged += new ListChangedEventHandler(Frames_ListChanged);

            if (createParentNode)
            {
                // Only list mode creates a node row, and that row is always a root row.
                this.Add(new FramesTreeListData(this.TreeList, node, null, true));
            }

            foreach (IFrame frame in node.Frames)
            {
                AddFrameToList(frame);
            }
        }

        private void RemoveNodeFromList(INode node)
        {
            node.Frames.ListChanged -= new ListChangedEventHandler(Frames_ListChanged);
            // Unsubscribes first so no frame events arrive for a node whose rows are being
            // removed.
            RemoveNetworkTreeItemsOfElement(node);
        }

        private void AddFrameToList(IFrame frame)
        {
            // mNodeList being null means single-node mode. There is no node row there, so each
            // frame becomes a root row (ParentID 0).
            this.Add(new FramesTreeListData(this.TreeList, null, frame, mNodeList == null));
        }

        private void RemoveFrameFromList(IFrame frame)
        {
            RemoveNetworkTreeItemsOfElement(frame);
        }


        private void mNodeList_ListChanged(object sender, ListChangedEventArgs e)
        {
            PropertyListContainerChangedEventArgs ea = e as PropertyListContainerChangedEventArgs;

            // Ignores events without the container's argument type or whose item is not a node.
            // Change types other than add and delete fall through the switch without effect.
            if (ea == null || !(ea.ListItem is INode)) { return; }

            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    // A new node gets its own row plus a row for each frame it already holds.
                    AddNodeToList((INode)ea.ListItem, true);
                    break;
                case ListChangedType.ItemDeleted:
                    RemoveNodeFromList((INode)ea.ListItem);
                    break;
            }
        }

        private void Frames_ListChanged(object sender, ListChangedEventArgs e)
        {
            PropertyListContainerChangedEventArgs ea = e as PropertyListContainerChangedEventArgs;

            // Same filtering as for nodes. Only frame additions and deletions change the rows.
            if (ea == null || !(ea.ListItem is IFrame)) { return; }

            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    AddFrameToList((IFrame)ea.ListItem);
                    break;
                case ListChangedType.ItemDeleted:
                    RemoveFrameFromList((IFrame)ea.ListItem);
                    break;
            }
        }
    }
}
