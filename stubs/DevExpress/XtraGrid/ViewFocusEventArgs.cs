// Stand-in for DevExpress.XtraGrid.ViewFocusEventArgs (third-party DevExpress) (namespace DevExpress.XtraGrid).
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class ViewFocusEventArgs : System.EventArgs
    {
        public ViewFocusEventArgs(BaseView previousView, BaseView view)
        {
            PreviousView = previousView;
            View = view;
        }

        public BaseView PreviousView { get; }
        public BaseView View { get; }
    }
}
