/*
 * Holds a single parameter selection criterion, the data type. It starts as kAll and the setter
 * stores any value unchecked.
 */
using System;

namespace Vector.SymbolAccess
{
	class VParameterFilter : IParameterFilter
	{
		#region constructor

		public VParameterFilter()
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


		#region IParameterFilter

		public virtual VParameterDataType DataType
		{
			get 
			{
				return mDataType;
			}
			set 
			{
				mDataType = value;
			}
		}

		#endregion

	#region private members

	/// <summary>
	/// Set by the field initialiser before the empty constructor runs, so each new filter begins at
	/// kAll.
	/// </summary>
	private VParameterDataType mDataType = VParameterDataType.kAll;

	#endregion
	}
}
