// Stand-in for DevExpress.XtraTreeList.FilterCondition (third-party DevExpress): a column's cell text compared with a value.
using System;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class FilterCondition
    {
        public FilterCondition(FilterConditionEnum condition, TreeListColumn column, object val1)
        {
            Condition = condition;
            Column = column;
            Value1 = val1;
        }

        public FilterConditionEnum Condition { get; set; }
        public TreeListColumn Column { get; set; }
        public object Value1 { get; set; }

        /// <summary>Whether the node's cell text meets the condition (case-insensitive).</summary>
        public bool Matches(TreeListNode node)
        {
            string text = node.GetDisplayText(Column) ?? string.Empty;
            string value = Convert.ToString(Value1) ?? string.Empty;
            switch (Condition)
            {
                case FilterConditionEnum.Equals: return string.Equals(text, value, StringComparison.OrdinalIgnoreCase);
                case FilterConditionEnum.NotEquals: return !string.Equals(text, value, StringComparison.OrdinalIgnoreCase);
                case FilterConditionEnum.Contains: return text.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
                case FilterConditionEnum.NotContains: return text.IndexOf(value, StringComparison.OrdinalIgnoreCase) < 0;
                case FilterConditionEnum.StartsWith: return text.StartsWith(value, StringComparison.OrdinalIgnoreCase);
                default: return true;
            }
        }
    }
}
