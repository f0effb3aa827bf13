/*
 * Hosts a modal dialog that builds a tree of page controllers from the given network stack
 * configurations and swaps the selected controller's view into the right-hand panel. The
 * constructor stores the configurations, application and dialog instance in static fields, so the
 * static helpers (address checks, UpdateView) act on the most recently constructed dialog.
 * Navigation goes through ShowNodePage and ShowConfigurationPage, where the current page can
 * refuse to be left via OnViewClosing. The OK and Cancel buttons pass the final close through the
 * same controller callbacks. VLAN nodes can be added or removed while the dialog is open and are
 * tracked in two lookup maps.
 */
using System;
using System.Windows.Forms;
using JaldaNex;
using System.Collections.Generic;

namespace JaldaNex.IP.NetworkStack
{
    public partial class NetworkStackDialog : Form
    {
        /// <summary>
        /// Static so pages can call AddressAlreadyInUse without a dialog reference; each new dialog
        /// replaces it.
        /// </summary>
        private static NetworkStackConfiguration[] mConfigurations;
        public static IIPApplication mApplication;

        /// <summary>
        /// The last constructed dialog; UpdateView does nothing while this is null.
        /// </summary>
        private static NetworkStackDialog mDialog = null;

        /// <summary>
        /// Help id of the page now shown, set in ShowConfigurationPage and used by both the Help
        /// button and the HelpRequested handler.
        /// </summary>
        private uint mHelpId = 0;
        /// <summary>
        /// Controller whose view currently sits in mConfig_Panel; null until the first page is
        /// shown.
        /// </summary>
        private StackConfigurationPageController mCurrentPage;

        /// <summary>
        /// Maps channel and VLAN configurations to their tree nodes, so AddVlan can find the parent
        /// node and RemoveVlan can find the node to drop.
        /// </summary>
        private Dictionary<NetworkStackChannelConfiguration, ConfigurationNode> mChannelNodes = new Dictionary<NetworkStackChannelConfiguration, ConfigurationNode>();
        /// <summary>
        /// Maps each controller's PageID to its node; used to reselect the current page's node when
        /// navigation is refused. Dictionary.Add throws if two controllers share a PageID.
        /// </summary>
        private Dictionary<uint, ConfigurationNode> mNodes = new Dictionary<uint, ConfigurationNode>();


        public NetworkStackDialog(NetworkStackConfiguration[] configurations, IIPApplication application, bool isCANalyzer)
        {
            // The statics must be set before InitializeConfigurationPages, which reads
            // mConfigurations.
            IsCANalyzer = isCANalyzer;
            mApplication = application;
            mDialog = this;
            mConfigurations = configurations;

            InitializeComponent();

            // The sorter is set before any node is added, so the Sort call in UpdateView orders
            // nodes with it.
            this.mNode_tree.TreeViewNodeSorter = new ConfigurationNodeSorter();
            
            InitializeConfigurationPages();

            UpdateView();
        }

        /// <summary>
        /// Only configurations with at least one application channel get nodes: a root select node
        /// holding a parameter node, a VLAN settings node and one node per channel, each channel
        /// holding its VLAN nodes. Afterwards a page is shown and its subtree expanded; with no
        /// nodes at all, nothing is shown.
        /// </summary>
        protected void InitializeConfigurationPages()
        {
            // Suppresses repainting while many nodes are added; paired with EndUpdate after the
            // loop.
            mNode_tree.BeginUpdate();

            ConfigurationNode nodeToShow = null;

            foreach (NetworkStackConfiguration config in NetworkStackDialog.mConfigurations)
            {
                if (config.ApplicationChannelCount > 0)
                {
                    ConfigurationNode node = null;

                    node = new ConfigurationNode(new NetworkStackSelectController(config));
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;
                    // InitialVisible 0 or more marks the root to show first, -1 does not; a later
                    // matching configuration overwrites nodeToShow, so the last match wins.
                    if (node.PageController.StackConfiguration.InitialVisible > -1)
                    {
                        nodeToShow = node;
                    }
                    AddConfigurationNode(mNode_tree.Nodes, node);

                    ConfigurationNode paramNode = new ConfigurationNode(new StackParameterController(config));
                    paramNode.ImageIndex = 0;
                    paramNode.SelectedImageIndex = 0;
                    AddConfigurationNode(node.Nodes, paramNode);

                    ConfigurationNode vlanSettingsNode = new ConfigurationNode(new VlanSettingsController(config, this));
                    vlanSettingsNode.ImageIndex = 2;
                    vlanSettingsNode.SelectedImageIndex = 2;
                    AddConfigurationNode(node.Nodes, vlanSettingsNode);

                    foreach (NetworkStackChannelConfiguration channel in config.Channels)
                    {
                        ConfigurationNode channelNode = new ConfigurationNode(new StackSettingsController(config, channel));
                        channelNode.ImageIndex = 1;
                        channelNode.SelectedImageIndex = 1;
                        AddConfigurationNode(node.Nodes, channelNode);
                        mChannelNodes[channel] = channelNode;

                        foreach (VlanConfiguration vlanConfig in channel.Vlans)
                        {
                            InsertVlan(config, channelNode, vlanConfig);
                        }
                    }
                }
            }

            mNode_tree.EndUpdate();

            if (nodeToShow != null)
            {
                ShowNodePage(nodeToShow, true);
            }
            else
            {
                // Without a marked configuration the first root node is shown instead.
                if (this.mNode_tree.Nodes.Count > 0)
                {
                    ShowNodePage(this.mNode_tree.Nodes[0] as ConfigurationNode, true);
                }
            }
        }

        /// <summary>
        /// Adds the node to the tree and to mNodes together, so every node in the tree can be
        /// looked up by PageID.
        /// </summary>
        private void AddConfigurationNode(TreeNodeCollection collection, ConfigurationNode node)
        {
            collection.Add(node);
            mNodes.Add(node.PageController.PageID, node);
        }

        /// <summary>
        /// Wraps the native parent handle as the owner window and shows the dialog modally; the
        /// result comes from the OK or Cancel button's DialogResult, or stays None-blocked when OK
        /// validation fails.
        /// </summary>
        public static DialogResult ShowDialog(IntPtr parentWindowHandle, NetworkStackConfiguration[] configurations, IIPApplication application, bool isCANalyzer)
        {
            DialogResult result = DialogResult.Cancel;

            // get pointer to parent window
            NativeWindow winform_win = NativeWindow.FromHandle(parentWindowHandle);

            mDialog = new NetworkStackDialog(configurations, application, isCANalyzer);
            result = mDialog.ShowDialog(winform_win);

            return result;
        }

        /// <summary>
        /// Requires mConfigurations, so a dialog must have been constructed. Returns true on the
        /// first checked configuration that reports the address; an empty array gives false.
        /// </summary>
        public static bool AddressAlreadyInUse(Address address)
        {
            foreach (NetworkStackConfiguration currConfiguration in mConfigurations)
            {
                // Don't compare network stack address with node network stack addresses.
                // Both stacks can be configured at once so no conflict occurs.
                if (currConfiguration.StackSelection == StackSelection.NodeNetworkStack || (currConfiguration.StackType == StackType.CANwinNetworkStack && currConfiguration.StackSelection == StackSelection.CANwinNetworkStack))
                {
                    if (currConfiguration.AddressAlreadyInUse(address))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Checks in this order: already in use, multicast, configured by the database. The first
        /// match puts the error icon at the left of the control with its message and returns true,
        /// so true means the address is rejected. Passing all three clears the error and returns
        /// false.
        /// </summary>
        public static bool CheckAndShowAddressUsage(Address address, ErrorProvider errProvider, Control control)
        {
            if (AddressAlreadyInUse(address))
            {
                errProvider.SetIconAlignment(control, ErrorIconAlignment.MiddleLeft);
                errProvider.SetError(control, JaldaNex.IP.Properties.Resources.AddressAlreadyInUse);
                return true;
            }

            if (address.IsMulticast())
            {
                errProvider.SetIconAlignment(control, ErrorIconAlignment.MiddleLeft);
                errProvider.SetError(control, JaldaNex.IP.Properties.Resources.MulticastAddressNoAllowed);
                return true;
            }

            if (address.ConfiguredByDatabase)
            {
                errProvider.SetIconAlignment(control, ErrorIconAlignment.MiddleLeft);
                errProvider.SetError(control, JaldaNex.IP.Properties.Resources.AddressConfiguredByDatabase);
                return true;
            }

            errProvider.SetError(control, string.Empty);

            return false;
        }

        /// <summary>
        /// The selection is saved before re-sorting and assigned again afterwards so the same node
        /// stays selected.
        /// </summary>
        public static void UpdateView()
        {
            if (NetworkStackDialog.mDialog != null)
            {
                TreeNode node = NetworkStackDialog.mDialog.mNode_tree.SelectedNode;

                mDialog.mNode_tree.BeginUpdate();

                foreach (ConfigurationNode treeNode in mDialog.mNode_tree.Nodes)
                {
                    treeNode.UpdateView();
                }
                mDialog.mNode_tree.Sort();

                mDialog.mNode_tree.EndUpdate();

                NetworkStackDialog.mDialog.mNode_tree.SelectedNode = node;
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException if the VLAN's parent channel has no node, e.g. when its
        /// configuration had no application channels. Expanding the channel makes the new node
        /// visible.
        /// </summary>
        public void AddVlan(NetworkStackConfiguration configuration, VlanConfiguration vlan)
        {
            ConfigurationNode channelNode = mChannelNodes[vlan.ParentChannel];
            InsertVlan(configuration, channelNode, vlan);
            channelNode.Expand();
        }

        /// <summary>
        /// Removes the VLAN's node from the tree and from both maps; a VLAN without a node is
        /// ignored.
        /// </summary>
        public void RemoveVlan(NetworkStackConfiguration configuration, VlanConfiguration vlan)
        {
            if (mChannelNodes.ContainsKey(vlan))
            {
                ConfigurationNode channel = mChannelNodes[vlan];
                channel.Remove();
                mNodes.Remove(channel.PageController.PageID);
                mChannelNodes.Remove(vlan);
            }
        }

        /// <summary>
        /// Example: an Ethernet channel with ChannelNumber 2 gives "Eth 2"; any bus type not listed
        /// gives just the number.
        /// </summary>
        protected String GetAppChannelString(ApplicationChannel appChannel)
        {
            switch (appChannel.BusType)
            {
                case BusType.BusType_Ethernet:
                    return string.Format("Eth {0}", appChannel.ChannelNumber);
                case BusType.BusType_AFDX:
                    return string.Format("AFDX {0}", appChannel.ChannelNumber);
                case BusType.BusType_MOST:
                    return string.Format("MOST {0}", appChannel.ChannelNumber);
                default:
                    return string.Format("{0}", appChannel.ChannelNumber);
            }
        }

        /// <summary>
        /// A VLAN node reuses StackSettingsController and the channel icon, and is registered in
        /// mChannelNodes so AddVlan and RemoveVlan can find it.
        /// </summary>
        private void InsertVlan(NetworkStackConfiguration configuration, ConfigurationNode parentChannel, VlanConfiguration vlanConfig)
        {
            ConfigurationNode vlanNode = new ConfigurationNode(new StackSettingsController(configuration, vlanConfig));
            vlanNode.ImageIndex = 1;
            vlanNode.SelectedImageIndex = 1;
            AddConfigurationNode(parentChannel.Nodes, vlanNode);
            mChannelNodes[vlanConfig] = vlanNode;
        }

        private void mNode_tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ConfigurationNode node = e.Node as ConfigurationNode;
            ShowNodePage(node, false);
        }

        /// <summary>
        /// On success the node is selected; if the page switch is refused, the current page's node
        /// is reselected so the tree matches the panel. Selecting a node raises AfterSelect again,
        /// which lands here with the now-current page; ShowConfigurationPage then returns false and
        /// the inequality check stops any further reselection.
        /// </summary>
        private void ShowNodePage(ConfigurationNode node, bool expand)
        {
            if (node != null)
            {
                if (expand == true)
                {
                    node.ExpandAll();
                }

                if (ShowConfigurationPage(node.PageController))
                {
                    this.mNode_tree.SelectedNode = node;
                }
                else
                {
                    if (this.mNode_tree.SelectedNode != this.mNodes[this.mCurrentPage.PageID])
                    {
                        this.mNode_tree.SelectedNode = this.mNodes[this.mCurrentPage.PageID];
                    }
                }
            }
        }

        /// <summary>
        /// Returns false for a null controller, the page already shown, a controller without a
        /// view, or a current page that fails validation. Call order: old OnViewClosing, remove old
        /// view, old OnViewClosed, new OnViewOpening, add view, new OnViewOpened.
        /// </summary>
        private bool ShowConfigurationPage(StackConfigurationPageController controller)
        {
            if (controller == null || controller.Equals(mCurrentPage))
            {
                return false;
            }
            

            Control configPage = controller.ConfigurationPageView;
            if (configPage == null)
            {
                return false;
            }

            if (mCurrentPage != null)
            {
                if (mCurrentPage.OnViewClosing(DialogResult.OK) == false)
                {
                    // If page validation fails, prevent navigation to other page!
                    MessageBox.Show(JaldaNex.IP.Properties.Resources.InvalidDialogInput);
                    return false;
                }

                Control oldConfigPage = mCurrentPage.ConfigurationPageView;
                mConfig_Panel.Controls.Remove(oldConfigPage);
                mCurrentPage.OnViewClosed();
            }

            controller.OnViewOpening();

            configPage.Dock = DockStyle.Fill;
            if (configPage is UserControl)
            {
                ((UserControl)configPage).AutoScroll = true;
            }
            mConfig_Panel.Controls.Add(configPage);
            // Index 0 puts the new page at the front of the panel's z-order.
            this.mConfig_Panel.Controls.SetChildIndex(configPage, 0);
            this.mHelpId = controller.HelpID;

            controller.OnViewOpened();

            // Focus goes back to the tree, so keyboard navigation continues there after a page
            // switch.
            mNode_tree.Focus();

            this.mCurrentPage = controller;
            return true;
        }

        private void mHelp_Click(object sender, EventArgs e)
        {
            ShowHelp(this.mHelpId);
        }

        /// <summary>
        /// The OK button carries DialogResult.OK, so the form closes after this handler unless
        /// DialogResult is reset to None here.
        /// </summary>
        private void mOK_btn_Click(object sender, EventArgs e)
        {
            // Check data of current page and prevent dialog from closing if any input is invalid.
            if (mCurrentPage != null)
            {
                if (mCurrentPage.OnViewClosing(DialogResult.OK) == false)
                {
                    // If page validation fails, prevent navigation to other page/pressing OK
                    this.DialogResult = DialogResult.None;
                    MessageBox.Show(JaldaNex.IP.Properties.Resources.InvalidDialogInput);
                }
            }
        }

        private void NetworkStackDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp(this.mHelpId);
        }

        /// <summary>
        /// Discards the current page's edits, then sends OnViewClosing with Cancel; its return
        /// value is ignored because the Cancel button closes the dialog regardless.
        /// </summary>
        private void mCancel_btn_Click(object sender, EventArgs e)
        {
            if (mCurrentPage != null)
            {
                this.mCurrentPage.CancelPageData();
                this.mCurrentPage.OnViewClosing(DialogResult.Cancel);
            }
        }
    }
}
