// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): what was wrong with an input.
namespace Vector.ValidationFramework
{
    public enum ValidationErrorType
    {
        NotAValidValue
    }
}
