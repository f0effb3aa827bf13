// Stand-in for DevExpress.XtraTreeList.Handler.EditingState (third-party DevExpress).
namespace DevExpress.XtraTreeList.Handler
{
    public class EditingState : TreeListControlState
    {
        /// <summary>
        /// Adds nothing to its base in this stub; DevExpress's state handles the tree list's mouse
        /// and key input.
        /// </summary>
        public EditingState(TreeListHandler handler)
            : base(handler)
        {
        }
    }
}
