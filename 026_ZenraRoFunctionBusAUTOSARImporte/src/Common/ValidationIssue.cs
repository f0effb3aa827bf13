/*
 * Represents a validation finding that carries only a severity and a description, both set in the
 * constructor. The issue type is always Profiling and the emitter always Custom.
 */
using System.Collections.Generic;
using Vector.VTT.AnalysisModel;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Common
{
    internal class ValidationIssue : IValidationIssue
    {
        private SeverityLevel mSeverityLevel;
        private IssueType mIssueType;
        private string mDescription;

        internal ValidationIssue(SeverityLevel severity, string description)
        {
            mSeverityLevel = severity;
            mIssueType = IssueType.Profiling;
            mDescription = description;
        }
        /// <summary>
        /// A new empty list is built on every read, so items added to it are lost and no elements
        /// are ever reported.
        /// </summary>
        public List<IFBModelObject> AffectedElements
        {
            get { return new List<IFBModelObject>(); }
        }

        public List<IAutoFix> AutoFixes
        {
            get { return new List<IAutoFix>(); }
        }

        public string Description
        {
            get { return mDescription; }
        }

        public IssueEmitterType Emitter
        {
            get { return IssueEmitterType.Custom; }
        }

        /// <summary>
        /// No library part is linked to these issues.
        /// </summary>
        public ILibraryPart LibraryPart
        {
            get { return null; }
        }

        public SeverityLevel Severity
        {
            get { return mSeverityLevel; }
        }

        public IssueType Type
        {
            get { return mIssueType; }
        }
    }
}
