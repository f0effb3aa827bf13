// Stand-in for a member of a host structured variable (namespace JaldaNex.ValueObjects).
namespace JaldaNex.ValueObjects
{
    public interface IMember : IElement
    {
        int CustomIconIndex { get; }
    }
}
