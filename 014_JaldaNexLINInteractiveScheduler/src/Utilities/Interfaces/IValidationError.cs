/*
 * One validation problem: its severity and message.
 */
namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces
{
	public interface IValidationError
	{
		#region Properties

		ErrorSeverity Severity
		{
			get;
		}

		string Message
		{
			get;
		}
		#endregion

	}

}
