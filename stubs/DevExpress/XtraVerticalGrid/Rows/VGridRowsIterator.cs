// Stand-in for DevExpress.XtraVerticalGrid.Rows.VGridRowsIterator (third-party DevExpress): runs an operation on the rows of
// a vertical grid, children after their parent.
namespace DevExpress.XtraVerticalGrid.Rows
{
    public class VGridRowsIterator
    {
        private readonly VGridControlBase mGrid;

        public VGridRowsIterator(VGridControlBase grid)
        {
            mGrid = grid;
        }

        public void DoOperation(RowOperation operation)
        {
            DoOperation(mGrid.Rows, operation);
        }

        private static bool DoOperation(VGridRows rows, RowOperation operation)
        {
            foreach (BaseRow row in rows)
            {
                if (!operation.CanContinueIteration(row))
                {
                    return false;
                }
                operation.Execute(row);
                if (operation.NeedsVisitChildren(row) && !DoOperation(row.ChildRows, operation))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
