// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): how many of the errors found
// are shown.
namespace Vector.ValidationFramework
{
    public enum ValidationDisplayDepth
    {
        FirstError,
        AllErrors,
        None,
        Minimum,
        DataGridRow,
        eMappingRelation,
        MappingModel,
        TreeElement,
        Grid,
        Full,
    }
}
