/*
 * A filter for parameter namespaces with no criteria; disposing it only suppresses finalization.
 */
using System;

namespace Vector.SymbolAccess
{
	class VParameterNamespaceFilter : IParameterNamespaceFilter
	{
		#region constructor

		public VParameterNamespaceFilter()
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
		/// Empty and virtual so that a derived class can add its own cleanup.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		#endregion

	}
}
