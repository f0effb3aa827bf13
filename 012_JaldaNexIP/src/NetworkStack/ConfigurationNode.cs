using System.Windows.Forms;

namespace JaldaNex.IP.NetworkStack
{
    /// <summary>
    /// A node of the network stack dialog's tree: shows one page.
    /// </summary>
    public class ConfigurationNode : TreeNode
    {
        private StackConfigurationPageController mPageController;

        public ConfigurationNode(StackConfigurationPageController pageController)
            : base(pageController.PageName)
        {
            mPageController = pageController;
        }

        /// <summary>The controller of the node's page.</summary>
        public StackConfigurationPageController PageController
        {
            get { return mPageController; }
        }

        /// <summary>Takes the page name again, for this node and the nodes below it.</summary>
        public void UpdateView()
        {
            string name = mPageController.PageName;
            if (Text != name)
            {
                Text = name;
            }
            foreach (TreeNode child in Nodes)
            {
                ConfigurationNode node = child as ConfigurationNode;
                if (node != null)
                {
                    node.UpdateView();
                }
            }
        }
    }
}
