// Stand-in for DevExpress.XtraTreeList.StyleFormatConditions.TreeListFormatRuleCollection (third-party DevExpress).
using System.Collections.ObjectModel;

namespace DevExpress.XtraTreeList.StyleFormatConditions
{
    public class TreeListFormatRuleCollection : Collection<TreeListFormatRule>
    {
    }
}
