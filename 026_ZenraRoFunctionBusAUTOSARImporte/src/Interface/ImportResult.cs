using System.Collections.Generic;
using ZenraRo.FunctionBus.AUTOSARImporter.Common;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Interface
{
    /// <summary>
    /// Implements interface <see cref="IImportResult"/>
    /// </summary>
    internal class ImportResult : IImportResult
    {
        /// <summary>
        /// The report keeps every issue in the order it was added; warnings and infos never change
        /// the result.
        /// </summary>
        private List<IValidationIssue> mImportReport;
        private ImportResultType mResultType;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportResult"/> class.
        /// </summary>
        public ImportResult()
        {
            mResultType = ImportResultType.Success;
            mImportReport = new List<IValidationIssue>();
        }

        /// <summary>
        /// Gets the import report.
        /// List of warnings and errors discovered during import
        /// </summary>
        /// <value>
        /// The import report.
        /// </value>
        public IEnumerable<IValidationIssue> ImportReport
        {
            get { return mImportReport; }
        }

        /// <summary>
        /// Gets the result.
        /// </summary>
        /// <value>
        /// The result.
        /// </value>
        public ImportResultType Result
        {
            get { return mResultType; }

            // Failed is sticky: once set, no later assignment can return the result to Success.
            private set
            {
                if (mResultType == ImportResultType.Success && value == ImportResultType.Failed)
                {
                    mResultType = value;
                }
            }
        }

        internal void AddImportWarning(string message)
        {
            mImportReport.Add(new ValidationIssue(SeverityLevel.Warning, message));
        }

        internal void AddImportInfo(string message)
        {
            mImportReport.Add(new ValidationIssue(SeverityLevel.Info, message));
        }

        /// <summary>
        /// Any error marks the whole import as failed, even when later steps succeed.
        /// </summary>
        internal void AddImportError(string message)
        {
            mImportReport.Add(new ValidationIssue(SeverityLevel.Error, message));
            this.Result = ImportResultType.Failed;
        }
    }
}
