/*
 * Vertex of the connectivity graph, holding its neighbours, the Enabled flag that Graph traversal
 * requires, its owning ConnectionGroup and a Visited flag that each search resets.
 */
using System.Collections.Generic;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2832.Model
{
    class Node
    {
        public Node()
        {
            ConnectedNodes = new List<Node>();
        }

        /// <summary>
        /// The model item this node stands for. Graph reads it to get a ColorGroupMember Id.
        /// </summary>
        public object AttachedGuiElement { get; set; }

        public List<Node> ConnectedNodes { get; private set; }
        public bool Enabled { get; set; }

        public ConnectionGroup ParentGroup { get; set; }

        public bool Visited { get; set; }
    }
}
