// Stand-in for DevExpress.XtraTreeList.StyleFormatConditions.TreeListFormatRule (third-party DevExpress): an appearance that a column's
// value selects for a row.
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.StyleFormatConditions
{
    public class TreeListFormatRule
    {
        public TreeListColumn Column { get; set; }
        public string Name { get; set; }
        public FormatConditionRuleValue Rule { get; set; }

        public bool ApplyToRow { get; set; }
    }
}
