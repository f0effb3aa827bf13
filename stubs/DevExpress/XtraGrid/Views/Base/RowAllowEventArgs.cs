// Stand-in for DevExpress.XtraGrid.Views.Base.RowAllowEventArgs (third-party DevExpress): a row action that handlers may
// forbid.
namespace DevExpress.XtraGrid.Views.Base
{
    public class RowAllowEventArgs : RowEventArgs
    {
        public RowAllowEventArgs(int rowHandle, bool allow)
            : base(rowHandle)
        {
            Allow = allow;
        }

        public bool Allow { get; set; }
    }
}
