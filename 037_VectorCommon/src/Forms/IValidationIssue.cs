/*
 * Read-only details of one validation issue: severity, type, affected element and description.
 */
namespace Vector.Common.Forms
{
	public interface IValidationIssue
	{
		Severity Severity { get; }
		string Type { get; }
		string AffectedElement { get; }
		string Description { get; }
	}
}
