using System.Collections.Generic;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Interface
{
    /// <summary>
    /// Overall outcome of an import. Details of individual problems are reported through
    /// ImportReport.
    /// </summary>
    public enum ImportResultType
    {
        Success,
        Failed
    }

    /// <summary>
    /// Result of a pre-import or import, made up of an overall status and the validation issues
    /// found.
    /// </summary>
    public interface IImportResult
    {
        /// <summary>
        /// Collection of validation issues
        /// </summary>
        IEnumerable<IValidationIssue> ImportReport { get; }

        /// <summary>
        /// Global result
        /// </summary>
        ImportResultType Result { get; }
    }
}
