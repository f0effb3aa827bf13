// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): the kind of a validation result.
namespace Vector.ValidationFramework
{
    public enum ValidationErrorClass
    {
        FormatError,
        LocalModelError,
        LocalModelWarning,
        GeneralModelWarning
    }
}
