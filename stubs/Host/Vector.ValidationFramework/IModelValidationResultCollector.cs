// Stand-in for the maker validation framework's collector of model errors (error class, object, column handle) (namespace Vector.ValidationFramework).

namespace Vector.ValidationFramework
{
    public interface IModelValidationResultCollector
    {
        void SetErrorText(uint errorClass, object dataObject, int columnHandle, string errorText);
    }
}
