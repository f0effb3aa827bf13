// Stand-in for DevExpress.XtraGrid.GridLevelNode (third-party DevExpress): a level of detail views of a grid.
using System.Collections.Generic;

namespace DevExpress.XtraGrid
{
    public class GridLevelNode
    {
        public string RelationName { get; set; }

        public DevExpress.XtraGrid.Views.Base.BaseView LevelTemplate { get; set; }

        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }
}
