/*
 * Extends the validation framework's result collector with an error-display switch and a settable
 * error-message string.
 */
using Vector.ValidationFramework;

namespace JaldaNex.MappingDialog.Interfaces
{
    public interface IMappingControlValidatorResultCollector : IModelValidationResultCollector
    {
        bool ShowAllErrors { get; set; }
        string ComErrorMessages { get; set; }
    }
}
