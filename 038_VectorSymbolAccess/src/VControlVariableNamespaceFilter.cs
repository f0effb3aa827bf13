/*
 * A filter for control variable namespaces with no criteria; disposing it does nothing beyond
 * suppressing finalization.
 */
using System;

namespace Vector.SymbolAccess
{
	class VControlVariableNamespaceFilter : IControlVariableNamespaceFilter
	{
		#region constructor

		public VControlVariableNamespaceFilter()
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
