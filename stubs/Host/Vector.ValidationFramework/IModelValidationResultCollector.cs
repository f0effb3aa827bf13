// Stand-in for the maker validation framework's collector of model errors (error class, object, column handle) (namespace Vector.ValidationFramework).

namespace Vector.ValidationFramework
{
    public interface IModelValidationResultCollector
    {
        void SetErrorText(uint errorClass, object dataObject, int columnHandle, string errorText);
        bool HasErrors(params uint[] errorClasses);

        void ResetAllErrorsOfClass(uint validationErrorClass);

        void ResetAllErrorsOfGroup(IValidationGroup validationGroup);

        void ResetAllErrorsOfGroupAndDescendantGroups(IValidationGroup validationGroup);

        void ResetAllModelErrors();

        void SetErrorText<T>(uint validationErrorClass, object modelElementObject, System.Linq.Expressions.Expression<System.Func<T>> modelElementExpression, string errorText, ValidationResultDepth validationResultDepth);

        void SetErrorText(uint validationErrorClass, object modelElementObject, string modelElementPropertyHandle, string errorText, ValidationResultDepth validationResultDepth);

        void SetErrorText(uint validationErrorClass, object modelElementObject, int modelElementPropertyHandle, string errorText, ValidationResultDepth validationResultDepth);

        void SetErrorText<T>(uint validationErrorClass, object modelElementObject, System.Linq.Expressions.Expression<System.Func<T>> modelElementExpression, string errorText);

        void SetErrorText(uint validationErrorClass, object modelElementObject, string modelElementPropertyHandle, string errorText);
    }
}
