// Stand-in for DevExpress.XtraEditors.FormatConditionRuleValue (third-party DevExpress): a rule that compares a value with Value1.
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class FormatConditionRuleValue
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FormatCondition Condition { get; set; }
        public object Value1 { get; set; }

        public bool IsFit(object value)
        {
            return Condition == FormatCondition.Equal ? Equals(value, Value1) : Condition != FormatCondition.None && !Equals(value, Value1);
        }
    }
}
