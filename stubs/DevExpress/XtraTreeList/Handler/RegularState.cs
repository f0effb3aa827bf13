// Stand-in for DevExpress.XtraTreeList.Handler.RegularState (third-party DevExpress).
namespace DevExpress.XtraTreeList.Handler
{
    public class RegularState : TreeListControlState
    {
        /// <summary>
        /// Adds nothing to its base in this stub; DevExpress's state handles the tree list's mouse
        /// and key input.
        /// </summary>
        public RegularState(TreeListHandler handler)
            : base(handler)
        {
        }
    }
}
