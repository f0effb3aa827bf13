/*
 * Holds the nodes of one ring in a list that outside code can fill but not replace.
 */
using System.Collections.Generic;

namespace JaldaNex.MOST.SystemViewer.Model
{
    class Ring
    {
        public List<Node> NodesInfo { get; private set; }

        public Ring()
        {
            NodesInfo = new List<Node>();
        }
    }
}
