/*
 * A property list that reports its InteractiveSchedulerEntryType and builds the IMessageProperties
 * it sends at runtime.
 */
using JaldaNex.Miscellaneous.InteractiveGenerator;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces
{
	public interface IRuntimeConfigurationEntry : IPropertyList, IValidationErrorProvider
	{
		InteractiveSchedulerEntryType EntryType { get; }
		IMessageProperties GetRuntimeProperties();
	}
}
