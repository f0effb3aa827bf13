/*
 * Holds the data type used to select parameter lists. It starts as kAll and the setter stores any
 * value.
 */
using System;

namespace Vector.SymbolAccess
{
	class VParameterListFilter : IParameterListFilter
	{
		#region constructor

		public VParameterListFilter()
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


		#region IParameterListFilter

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
	/// The field initialiser sets kAll before the empty constructor body runs, so a new filter
	/// always starts from it.
	/// </summary>
	private VParameterDataType mDataType = VParameterDataType.kAll;

	#endregion
	}
}
