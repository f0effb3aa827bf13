/*
 * Holds the criteria for selecting control variables: a data type that starts as kAll and a value
 * table mode flag that starts as false. Both properties store whatever is assigned, with no
 * validation.
 */
using System;

namespace Vector.SymbolAccess
{
	class VControlVariableFilter : IControlVariableFilter
	{
		#region constructor

		public VControlVariableFilter()
		{
			mDataType = VCtrlVarDataType.kAll;
			mValueTableMode = false;
		}

		#endregion


		#region IDispose

		public void Dispose()
		{
			Dispose(true);
            GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Empty virtual hook; this filter owns nothing that needs releasing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		#endregion


		#region IControlVariableFilter

		public virtual VCtrlVarDataType DataType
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

		public virtual bool ValueTableMode
		{
			get 
			{
				return mValueTableMode;
			}
			set 
			{
				mValueTableMode = value;
			}
		}

		#endregion


		#region private members

		private VCtrlVarDataType mDataType;
		private bool mValueTableMode;

		#endregion

	}
}
