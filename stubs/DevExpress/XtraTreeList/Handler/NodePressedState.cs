// Stand-in for DevExpress.XtraTreeList.Handler.NodePressedState (third-party DevExpress).
namespace DevExpress.XtraTreeList.Handler
{
    public class NodePressedState : TreeListControlState
    {
        /// <summary>
        /// Adds nothing to its base in this stub; DevExpress's state handles the tree list's mouse
        /// and key input.
        /// </summary>
        public NodePressedState(TreeListHandler handler)
            : base(handler)
        {
        }
    }
}
