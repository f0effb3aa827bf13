// Stand-in for DevExpress.XtraGrid.GridLevelNodeCollection (third-party DevExpress): the child levels of a level.
using System.Collections.Generic;

namespace DevExpress.XtraGrid
{
    public class GridLevelNodeCollection : List<GridLevelNode>
    {
    }
}
