/*
 * Holds the one criterion for selecting waveforms, the curve type. It starts as kAll through a
 * field initialiser and changes only through the setter.
 */
using System;

namespace Vector.SymbolAccess
{
	class VWaveformFilter : IWaveformFilter
	{
		#region constructor

		public VWaveformFilter()
		{
		}

		#endregion


		#region IDispose

		public void Dispose()
		{
			Dispose(true);
            GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		#endregion


		#region IWaveformFilter

		public virtual VWaveformCurveType CurveType
		{
			get 
			{
				return mCurveType;
			}
			set 
			{
				mCurveType = value;
			}
		}

		#endregion

	#region private members

	/// <summary>
	/// The initialiser runs before the empty constructor, so each new filter begins at kAll.
	/// </summary>
	private VWaveformCurveType mCurveType = VWaveformCurveType.kAll;

	#endregion
	}
}
