// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): a group of validated properties
// of one model object.
namespace Vector.ValidationFramework
{
    public interface IValidationGroup
    {
        object ModelElement { get; }

        string PropertyName { get; }
    }
}
