/*
 * A filter for waveform namespaces with no criteria; disposing it only suppresses finalization.
 */
using System;

namespace Vector.SymbolAccess
{
	class VWaveformNamespaceFilter : IWaveformNamespaceFilter
	{
		#region constructor

		public VWaveformNamespaceFilter()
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
