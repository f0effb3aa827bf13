/*
 * Severities in ascending numeric order, so Info < Warning < Error.
 */
namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces
{
	public enum ErrorSeverity
	{
		Info = 0,
		Warning = 1,
		Error = 2
	}
}
