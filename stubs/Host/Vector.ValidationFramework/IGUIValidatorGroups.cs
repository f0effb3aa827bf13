// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): registers the validated
// properties of model objects.
namespace Vector.ValidationFramework
{
    public interface IGUIValidatorGroups
    {
        IValidationGroup CreateValidationGroup(object modelElement, string propertyName);
    }
}
