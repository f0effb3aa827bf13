// Stand-in for DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventArgs (third-party DevExpress) (namespace DevExpress.XtraGrid.Views.Grid).
namespace DevExpress.XtraGrid.Views.Grid
{
    public class CustomMasterRowEventArgs : System.EventArgs
    {
        public CustomMasterRowEventArgs(int rowHandle, int relationIndex)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
        }

        public int RowHandle { get; }
        public int RelationIndex { get; }
    }
}
