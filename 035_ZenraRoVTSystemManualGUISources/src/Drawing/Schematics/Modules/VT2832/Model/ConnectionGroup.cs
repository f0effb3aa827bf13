/*
 * One connected set of graph nodes with a shared color index. Graph treats index 0 as no color and
 * reports 0 for any group of one node.
 */
using System.Collections.Generic;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2832.Model
{
    class ConnectionGroup
    {
        public ConnectionGroup(Graph parent)
        {
            Parent = parent;
            Nodes = new List<Node>();
        }

        public int ColorIndex { get; set; }

        public List<Node> Nodes { get; set; }

        public Graph Parent { get; set; }
    }
}
