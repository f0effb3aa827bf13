/*
 * A filter for parameter structs with no criteria; disposing it only suppresses finalization.
 */
using System;

namespace Vector.SymbolAccess
{
	class VParameterStructFilter : IParameterStructFilter
	{
		#region constructor

		public VParameterStructFilter()
		{
		}

		#endregion


		#region IDispose

		public void Dispose()
		{
			Dispose(true);
            GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Empty and virtual so that a derived class can add cleanup.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		#endregion

	}
}
