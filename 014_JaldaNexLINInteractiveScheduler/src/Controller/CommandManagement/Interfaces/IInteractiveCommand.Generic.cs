/*
 * Interactive command contract that adds typed CanExecute, Execute and GetRuntimeCommand overloads
 * on top of the object-based ICommand members.
 */
using System;
using System.Windows.Input;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.CommandArgs;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces
{
	public interface IInteractiveCommand<T> : IInteractiveCommand, ICommand, IDisposable
		where T : InteractiveCommandArgs
	{
		bool CanExecute(T args);
		void Execute(T args);
		IRuntimeCommand GetRuntimeCommand(T args);
	}
}
