// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): how far up a result is shown
// (the names the callers use).
namespace Vector.ValidationFramework
{
    public enum ValidationResultDepth
    {
        FocusedSessionElement,
        Mapping,
        DataModel,
        LocalAndDescendants
    }
}
