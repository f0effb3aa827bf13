// Stand-in for DevExpress.XtraGrid.ViewOperationEventArgs (third-party DevExpress) (namespace DevExpress.XtraGrid).
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class ViewOperationEventArgs : System.EventArgs
    {
        public ViewOperationEventArgs(BaseView view)
        {
            View = view;
        }

        public BaseView View { get; }
    }
}
