// Stand-in for the host's kind of a break condition node (the part only shows and keeps it).
namespace JaldaNex.OfflineMode
{
    public enum BreakConditionType
    {
        Group,
        And,
        Or,
        Condition
    }
}
