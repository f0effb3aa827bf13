/*
 * A filter with no criteria to set; disposing it does nothing beyond suppressing finalization.
 */
using System;

namespace Vector.SymbolAccess
{
	class VCANdelaEnvDataFilter : ICANdelaEnvDataFilter
	{
		#region constructor

		public VCANdelaEnvDataFilter()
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
		/// Virtual and empty so that derived filters can add their own cleanup.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		#endregion

	}
}
