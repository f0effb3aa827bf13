// Stand-in for DevExpress.XtraTreeList.ViewInfo.ColumnInfo (third-party DevExpress): what a column header shows (caption, sort glyph, ...).
using System.Collections.Generic;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class ColumnInfo
    {
        public ColumnInfo(TreeListColumn column)
        {
            Column = column;
        }

        public TreeListColumn Column { get; }
        public List<object> InnerElements { get; } = new List<object>();
    }
}
