// Stand-in for DevExpress.XtraGrid.Columns.GridColumnSortInfoCollection (third-party DevExpress): the sort columns of
// a view; the first one sorts the view's rows.
using System.Collections.Generic;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnSortInfoCollection : List<GridColumnSortInfo>
    {

        public void ClearAndAddRange(GridColumnSortInfo[] sortInfos)
        {
            Clear();
            AddRange(sortInfos);
        }
    }
}
