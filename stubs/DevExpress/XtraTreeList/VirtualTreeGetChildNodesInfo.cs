// Stand-in for DevExpress.XtraTreeList.VirtualTreeGetChildNodesInfo (third-party DevExpress): asks a virtual data
// source for the children of a node.
using System.Collections;

namespace DevExpress.XtraTreeList
{
    public class VirtualTreeGetChildNodesInfo
    {
        public VirtualTreeGetChildNodesInfo(object node)
        {
            Node = node;
        }
        public object Node { get; }
        public IList Children { get; set; }
    }
}
