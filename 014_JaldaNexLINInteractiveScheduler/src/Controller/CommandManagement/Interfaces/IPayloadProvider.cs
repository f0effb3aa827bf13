/*
 * An entry that can also build an IMessagePayload on top of its runtime properties.
 */
using JaldaNex.Miscellaneous.InteractiveGenerator;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces
{
	public interface IPayloadProvider : IRuntimeConfigurationEntry, IValidationErrorProvider
	{
		IMessagePayload GetPayload();
	}
}
