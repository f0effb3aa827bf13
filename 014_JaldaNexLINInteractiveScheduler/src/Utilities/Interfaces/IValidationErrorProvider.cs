/*
 * Source of validation errors grouped per object, then keyed by string.
 */
using System;
using System.Collections.Generic;
namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces
{
	public interface IValidationErrorProvider
	{
		#region Events

		/// <summary>
		/// Raised when the set of errors changes; call GetValidationErrors again to read the new
		/// set.
		/// </summary>
		event EventHandler ValidationErrorsChanged;

		#endregion

		#region Methods

		IDictionary<object, IDictionary<string, IValidationError>> GetValidationErrors();

		bool HasValidationErrors();

		#endregion Methods
	}
}
