/*
 * Copies an issue's severity, as an int, together with its type, element and description into
 * properties named like the grid columns' FieldName values, so the grid binds to them. It keeps
 * the issue itself for IssueClicked.
 */
namespace Vector.Common.Forms
{
    internal class ValidationPresenter
    {
        public ValidationPresenter(IValidationIssue issue)
        {
            ImageIndex = (int)issue.Severity;
            Type = issue.Type;
            AffectedElement = issue.AffectedElement;
            Description = issue.Description;
            ValidationIssue = issue;
        }

        public int ImageIndex { get; private set; }
        public string Type { get; private set; }
        public string AffectedElement { get; private set; }
        public string Description { get; private set; }
        public IValidationIssue ValidationIssue { get; set; }
    }
}
