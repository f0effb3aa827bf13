/*
 * Tracks which nodes of a switch-matrix graph are joined and gives each joined set a color index.
 * Every node starts in its own ConnectionGroup. EnableNode merges everything reachable from a node
 * into the largest group among them, and DisableNode isolates a node and splits what remains.
 * Traversal only passes through enabled nodes, so a disabled node separates its neighbours. A
 * color is the lowest index from 1 to 99 not used by a multi-node group, and a static cache keyed
 * by member Id, shared by all Graph instances, lets a group regain an earlier color.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2832.Model
{
    class Graph
    {
        public Graph(Node[] nodes)
        {
            Nodes = nodes;
            ConnectionGroups = new List<ConnectionGroup>();

            foreach (var node in Nodes)
            {
                CreateNewGroupForNode(node);
            }
        }

        public List<ConnectionGroup> ConnectionGroups { get; private set; }
        public Node[] Nodes { get; private set; }

        /// <summary>
        /// Maps a ColorGroupMember Id to the index it last received. Entries are overwritten but
        /// never removed.
        /// </summary>
        private static readonly Dictionary<string, int> ColorCache = new Dictionary<string, int>();

        /// <summary>
        /// Splits a group after a member has left. The nodes reachable from its first node stay,
        /// and all the rest move into one new group. The larger part keeps the old color: 5 nodes
        /// splitting into 2 and 3 leave the color with the 3, and the 2 get a fresh index. When the
        /// parts are equal or the first is larger, the moved part gets a fresh index, preferring
        /// the one cached for its Id.
        /// </summary>
        private void BreakUpGroup(ConnectionGroup @group)
        {
            var firstSubGroup = new List<Node>();
            FindConnectedNodes(@group.Nodes.First(), firstSubGroup);

            List<Node> secondSubGroup = @group.Nodes.Where(n => !firstSubGroup.Contains(n)).ToList();
            if (secondSubGroup.Any())
            {
                var newGroup = new ConnectionGroup(this);
                ConnectionGroups.Add(newGroup);
                foreach (var n in secondSubGroup)
                {
                    @group.Nodes.Remove(n);
                    newGroup.Nodes.Add(n);
                    n.ParentGroup = newGroup;
                }
            }

            if (firstSubGroup.Count < secondSubGroup.Count)
            {
                // move color index of switch as second in array to switch as first
                secondSubGroup[0].ParentGroup.ColorIndex = firstSubGroup[0].ParentGroup.ColorIndex;
                // The second group is larger and now holds the old color, so the search here
                // cannot return that color.
                firstSubGroup[0].ParentGroup.ColorIndex = GetFreeColorIndex();
            }
            else
            {
                if (secondSubGroup.Any())
                {
                    var contextId = GetContextIdForNodeGroup(secondSubGroup);
                    secondSubGroup[0].ParentGroup.ColorIndex = GetFreeColorIndex(contextId);
                }
            }
        }

        private ConnectionGroup CreateNewGroupForNode(Node node)
        {
            var newGroup = new ConnectionGroup(this);
            newGroup.Nodes.Add(node);
            node.ParentGroup = newGroup;
            ConnectionGroups.Add(newGroup);

            return newGroup;
        }

        public void DisableNode(Node node)
        {
            // Does nothing for a node that is already disabled or has no group.
            if (!node.Enabled || node.ParentGroup == null)
            {
                return;
            }

            // The node is marked disabled before the split below, so the traversal in BreakUpGroup
            // cannot walk through it and rejoin its neighbours.
            var currentGroup = node.ParentGroup;

            // cut node from graph and create new group
            node.Enabled = false;
            node.ParentGroup = CreateNewGroupForNode(node);

            currentGroup.Nodes.Remove(node);

            // An emptied group is dropped. A single remaining node needs no split, and two or more
            // nodes are checked again for connectivity.
            if (currentGroup.Nodes.Count == 0)
            {
                ConnectionGroups.Remove(currentGroup);
            }
            else if (currentGroup.Nodes.Count > 1)
            {
                BreakUpGroup(currentGroup);
            }
        }

        /// <summary>
        /// Enable node and merge with other connected nodes.
        /// </summary>
        public void EnableNode(Node node)
        {
            // Nodes that are already enabled are left alone, so repeated calls do not merge again.
            if (node.Enabled)
            {
                return;
            }

            node.Enabled = true;
            MergeGroup(node);
        }

        /// <summary>
        /// Recursively finds all nodes connected to a give node.
        /// </summary>
        private void FindConnectedNodes(Node startNode, ICollection<Node> foundNodes)
        {
            // The Visited flags live on the nodes, so they are cleared across the whole graph
            // before each search.
            foreach (var n in Nodes)
            {
                n.Visited = false;
            }

            FindConnectedNodesRecursive(startNode, foundNodes);
        }

        private static void FindConnectedNodesRecursive(Node startNode, ICollection<Node> foundNodes)
        {
            // The start node is always added, even when disabled, but the walk only continues into
            // enabled neighbours.
            startNode.Visited = true;
            foundNodes.Add(startNode);

            foreach (var n in startNode.ConnectedNodes)
            {
                if (!n.Visited && n.Enabled)
                {
                    FindConnectedNodesRecursive(n, foundNodes);
                }
            }
        }

        /// <summary>
        /// Returns the first non-empty Id among nodes attached to a ColorGroupMember, or an empty
        /// string when there is none.
        /// </summary>
        private static string GetContextIdForNodeGroup(IEnumerable<Node> nodes)
        {
            foreach (var n in nodes)
            {
                if (n.AttachedGuiElement is ColorGroupMember)
                {
                    var id = (n.AttachedGuiElement as ColorGroupMember).Id;
                    // no need to iterate through the rest
                    if (!string.IsNullOrEmpty(id))
                    {
                        return id;
                    }
                }
            }

            return string.Empty;
        }

        private int GetFreeColorIndex(string contextId = "")
        {
            // if "well known" id use cache-query

            if (!string.IsNullOrEmpty(contextId) && ColorCache.ContainsKey(contextId) && IsColorAvailable(ColorCache[contextId]))
            {
                return ColorCache[contextId];
            }

            // otherwise generate index the normal way
            var index = 0;

            // Finds the lowest index from 1 to 99 not held by a multi-node group. For example,
            // with colors 1 and 3 in use this yields 2. If all 99 are taken, index stays 0, which
            // reads as no color.
            for (var i = 1; i < 100; ++i)
            {
                if (IsColorAvailable(i))
                {
                    index = i;
                    break;
                }
            }


            // The result is stored under the Id, so a group containing that member can get the
            // same color back later.
            if (!string.IsNullOrEmpty(contextId))
            {
                ColorCache[contextId] = index;
            }

            return index;
        }

        public int GetNodeColorIndex(Node node)
        {
            // A single-node group reports 0 whatever ColorIndex it holds, so a lone node counts as
            // uncolored.
            if (node.ParentGroup.Nodes.Count > 1)
            {
                return node.ParentGroup.ColorIndex;
            }

            return 0;
        }

        /// <summary>
        /// The link is stored in both nodes' lists. Linking the same pair twice stores it twice.
        /// </summary>
        public static void InterconnectNodes(Node a, Node b)
        {
            a.ConnectedNodes.Add(b);
            b.ConnectedNodes.Add(a);
        }

        private bool IsColorAvailable(int colorIndex)
        {
            // Groups of one node never block a color.
            return ConnectionGroups.All(cg => cg.Nodes.Count <= 1 || cg.ColorIndex != colorIndex);
        }

        /// <summary>
        /// Collects everything now reachable from the newly enabled node and moves it all into the
        /// largest group found among those nodes, which keeps its color. Ties go to the first group
        /// met in the search.
        /// </summary>
        private void MergeGroup(Node newNode)
        {
            var connectedNodes = new List<Node>();
            FindConnectedNodes(newNode, connectedNodes);

            // find biggest group
            var biggestGroupSize = 0;
            ConnectionGroup biggestGroup = null;
            foreach (var n in connectedNodes)
            {
                if (n.ParentGroup.Nodes.Count > biggestGroupSize)
                {
                    biggestGroupSize = n.ParentGroup.Nodes.Count;
                    biggestGroup = n.ParentGroup;
                }
            }

            if (biggestGroup == null)
            {
                return;
            }

            // assign all nodes to biggest group
            foreach (var n in connectedNodes)
            {
                if (n.ParentGroup != biggestGroup)
                {
                    n.ParentGroup.Nodes.Remove(n);
                    // Emptiness is checked on the old group before ParentGroup is reassigned, so
                    // the emptied group is the one removed from the graph.
                    if (n.ParentGroup.Nodes.Count == 0)
                    {
                        ConnectionGroups.Remove(n.ParentGroup);
                    }

                    biggestGroup.Nodes.Add(n);
                    n.ParentGroup = biggestGroup;
                }
            }

            // if group has no color id yet, generate one and store it in cache.
            var contextId = string.Empty;
            if (newNode.AttachedGuiElement is ColorGroupMember)
            {
                contextId = (newNode.AttachedGuiElement as ColorGroupMember).Id;
            }


            // Only an uncolored group gets a new index, using the Id of the newly enabled node's
            // element as the cache key.
            if (biggestGroup.ColorIndex == 0)
            {
                biggestGroup.ColorIndex = GetFreeColorIndex(contextId);
            }
        }
    }
}
