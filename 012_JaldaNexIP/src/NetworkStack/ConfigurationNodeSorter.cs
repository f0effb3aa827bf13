using System;
using System.Collections;

namespace JaldaNex.IP.NetworkStack
{
    /// <summary>
    /// Orders sibling nodes of the network stack tree by their page's Order, then by page name.
    /// </summary>
    public class ConfigurationNodeSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            ConfigurationNode left = x as ConfigurationNode;
            ConfigurationNode right = y as ConfigurationNode;
            if (left == null || right == null)
            {
                return (left == null ? 1 : 0) - (right == null ? 1 : 0);
            }
            int result = left.PageController.Order.CompareTo(right.PageController.Order);
            if (result == 0)
            {
                result = String.Compare(left.Text, right.Text, StringComparison.CurrentCulture);
            }
            return result;
        }
    }
}
