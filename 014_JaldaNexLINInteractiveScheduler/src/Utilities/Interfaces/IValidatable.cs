/*
 * Checks an object and writes any problems into a caller-supplied dictionary.
 */
using System.Collections.Generic;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces
{
	public interface IValidatable
	{
		bool Validate(IDictionary<string, IValidationError> result);
	}
}
