using System;
using System.ComponentModel;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Properties;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;
using JaldaNex.LIN.InteractiveScheduler.View.Controls;

namespace JaldaNex.LIN.InteractiveScheduler.View.DataAdapters
{
    /// <summary> Representation of model objects as network tree list entries.</summary>
    internal class NetworkTreeListDataAdapter : BaseDataAdapter<NetworkTreeListData>
    {
        private readonly INetworkList mSelectedNetworks;
        private NetworkTreeListData mChannelRootNode;

        public NetworkTreeListDataAdapter(ExtendedTreeList treeList, INetworkList networks)
            : base(treeList)
        {
            if (networks == null)
            {
                throw new ArgumentNullException("networks");
            }

            mSelectedNetworks = networks;
            // A shared "Channels" root entry only exists when two or more networks are selected;
            // with zero or one network the networks appear without it.
            if (mSelectedNetworks.Count >= 2)
            {
                // Create channel entry
                mChannelRootNode = new NetworkTreeListData(TreeList, mSelectedNetworks, Resources.TreeListItem_Channels);
                Add(mChannelRootNode);
            }

            // Hook to the network list and all networks to get notified when items are added or removed
            mSelectedNetworks.ListChanged += SelectedNetworks_ListChanged;
            foreach (var network in mSelectedNetworks)
            {
                AddNetworkToList(network);
            }
        }

        /// <summary> Clean-up the memory.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhook the network list and all networks to prevent memory leaks
                mSelectedNetworks.ListChanged -= SelectedNetworks_ListChanged;
                // Each network's Nodes handler is unhooked here as well; otherwise the node lists
                // would keep the adapter alive after disposal.
                foreach (var network in mSelectedNetworks)
                {
                    RemoveNetworkFromList(network);
                }

                // The channel root is null when fewer than two networks were selected, so it is
                // only removed if it was created.
                if (mChannelRootNode != null)
                {
                    Remove(mChannelRootNode);
                    mChannelRootNode.Dispose();
                    mChannelRootNode = null;
                }
            }
        }

        /// <summary> Called when a network should be added to the lists.</summary>
        /// <param name="network"> New network.</param>
        private void AddNetworkToList(INetwork network)
        {
            // Additions and removals of nodes after this point are tracked; the nodes that
            // already exist are added as entries below.
            network.Nodes.ListChanged += Nodes_ListChanged;

            Add(new NetworkTreeListData(TreeList, network));
            // Each network contributes two entries, the network itself and a "Schedule Tables"
            // entry for its schedule table list.
            Add(new NetworkTreeListData(TreeList, network.ScheduleTables, Resources.TreeListItem_Schedule_Tables));

            foreach (INode node in network.Nodes)
            {
                AddNodeToList(node);
            }
        }

        /// <summary> Called when a network should be removed from the lists.</summary>
        /// <param name="network"> Removed network.</param>
        private void RemoveNetworkFromList(INetwork network)
        {
            // Unhook event handlers
            network.Nodes.ListChanged -= Nodes_ListChanged;

            // Removes every tree entry belonging to this network, including the entries added for
            // it in AddNetworkToList.
            RemoveNetworkTreeItemsOfElement(network);
        }

        private void AddNodeToList(INode node)
        {
            Add(new NetworkTreeListData(TreeList, node));
        }
        private void RemoveNodeFromList(INode node)
        {
            RemoveNetworkTreeItemsOfElement(node);
        }

        #region Event handler

        /// <summary> Called when a network was added or removed from the selected networks list.</summary>
        private void SelectedNetworks_ListChanged(object sender, ListChangedEventArgs e)
        {
            PropertyListContainerChangedEventArgs args = e as PropertyListContainerChangedEventArgs;
            // Ignores events that do not carry an INetwork list item, such as reset or property
            // change notifications.
            if ((args == null) || !(args.ListItem is INetwork))
            {
                return;
            }

            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:  // New item added
                    AddNetworkToList((INetwork)args.ListItem);
                    break;
                case ListChangedType.ItemDeleted:  // Item Removed
                    RemoveNetworkFromList((INetwork)args.ListItem);
                    break;
            }

            // After every add or remove, the channel entry is created or dropped so that it exists
            // exactly when the count is two or more. For example, going from 1 to 2 networks
            // creates it, and going from 2 to 1 removes it.
            if ((mChannelRootNode == null) && (mSelectedNetworks.Count >= 2))
            {
                // Create channel entry
                mChannelRootNode = new NetworkTreeListData(TreeList, mSelectedNetworks, Resources.TreeListItem_Channels);
                // Inserted at index 0 so the channel entry stays first, ahead of the network
                // entries that already exist.
                Insert(0, mChannelRootNode);
            }
            if ((mChannelRootNode != null) && (mSelectedNetworks.Count < 2))
            {
                // Remove channel entry
                Remove(mChannelRootNode);
                mChannelRootNode.Dispose();
                mChannelRootNode = null;
            }
        }

        /// <summary> Called when a node was added or removed from the selected nodes list.</summary>
        private void Nodes_ListChanged(object sender, ListChangedEventArgs e)
        {
          PropertyListContainerChangedEventArgs args = e as PropertyListContainerChangedEventArgs;
          if ((args == null) || !(args.ListItem is INode))
          {
            return;
          }

          switch (e.ListChangedType)
          {
            case ListChangedType.ItemAdded: // New item added
              AddNodeToList((INode) args.ListItem);
              break;
            case ListChangedType.ItemDeleted: // Item Removed
              RemoveNodeFromList((INode) args.ListItem);
              break;
          }
        }
    #endregion
    }
}
