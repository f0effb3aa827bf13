// Stand-in for DevExpress.XtraVerticalGrid.Rows.RowOperation (third-party DevExpress): an action done on the rows of a
// vertical grid.
namespace DevExpress.XtraVerticalGrid.Rows
{
    public abstract class RowOperation
    {
        public abstract void Execute(BaseRow row);

        public virtual bool CanContinueIteration(BaseRow row)
        {
            return true;
        }

        public virtual bool NeedsVisitChildren(BaseRow row)
        {
            return true;
        }
    }
}
