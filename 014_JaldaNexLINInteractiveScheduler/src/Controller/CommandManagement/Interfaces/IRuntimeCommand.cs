using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces
{
	/// <summary>
	/// A command of this tool for the host's Interactive Generator block.
	/// </summary>
	public interface IRuntimeCommand : ICommand
	{
	}
}
