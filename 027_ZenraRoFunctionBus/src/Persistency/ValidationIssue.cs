using System;
using System.Collections.Generic;

namespace ZenraRo.FunctionBus.Persistency
{
    /// <summary>
    /// Provides a context for validation issues to identify themselves
    /// </summary>
    public sealed class ValidationIssue : IValidationIssue
    {
        /// <summary>
        /// Represents the severity of the given issue.
        /// </summary>
        public SeverityLevel Severity { get; set; }

        /// <summary>
        /// Represents the type of the issue.
        /// </summary>
        public IssueType Type { get; set; }

        /// <summary>
        /// Describes the issue.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// A list containing which model objects are affected by the issue.
        /// </summary>
        public List<IFBModelObject> AffectedElements { get; set; }

        /// <summary>
        /// Provides fixes for the problem.
        /// </summary>
        public List<IAutoFix> AutoFixes { get; set; }

        /// <summary>
        /// Stores the library part that caused the issue
        /// </summary>
        public ILibraryPart LibraryPart { get; set; }

        /// <summary>
        /// Stores the type of part that emitted the issue.
        /// </summary>
        public IssueEmitterType Emitter { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationIssue" /> class.
        /// </summary>
        public ValidationIssue()
        {
            // Each new issue is tagged with the static part in progress, so the loader has to set
            // CurrentlyProcessedPart before parsing a part for issues to point to it.
            LibraryPart = CurrentlyProcessedPart;
        }

        /// <summary>
        /// Gets or sets the currently being processed the part.
        /// </summary>
        /// <value>
        /// The currently being processed part.
        /// </value>
        public static Editing.ILibraryPart CurrentlyProcessedPart { get; set; }
    }
}
