// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): how far a validation run shows
// its results (the names the callers use).
namespace Vector.ValidationFramework
{
    public enum ValidationDisplayDepth
    {
        None,
        Minimum,
        DataGridRow,
        eMappingRelation,
        MappingModel,
        TreeElement,
        Grid,
        AllErrors,
        Full
    }
}
