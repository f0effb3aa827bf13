// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): one validated property of a
// model object.
namespace Vector.ValidationFramework
{
    public class ValidationGroup : IValidationGroup
    {
        public ValidationGroup(object modelElement, string propertyName)
        {
            ModelElement = modelElement;
            PropertyName = propertyName;
        }

        public object ModelElement { get; private set; }

        public string PropertyName { get; private set; }
    }
}
