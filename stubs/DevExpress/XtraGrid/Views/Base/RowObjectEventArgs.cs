// Stand-in for DevExpress.XtraGrid.Views.Base.RowObjectEventArgs (third-party DevExpress): an event about a row and its data object.
namespace DevExpress.XtraGrid.Views.Base
{
    public class RowObjectEventArgs : RowEventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row)
            : base(rowHandle)
        {
            Row = row;
        }

        public object Row { get; }
    }
}
