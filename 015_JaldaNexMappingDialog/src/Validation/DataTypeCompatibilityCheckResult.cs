/*
 * Four-way outcome of checking whether two data types are compatible, including Undefined.
 */
namespace JaldaNex.MappingDialog.Validation
{
    internal enum DataTypeCompatibilityCheckResult
    {
        OK,
        Warning,
        Error,
        Undefined
    }
}
