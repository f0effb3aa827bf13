/*
 * Holds parameter selection criteria: a data type and an item type. Both start as kAll through
 * field initialisers and change only through the setters, which accept any value.
 */
using System;

namespace Vector.SymbolAccess
{
	class VParameterCommonFilter : IParameterCommonFilter
	{
		#region constructor

		public VParameterCommonFilter()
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
		/// Empty virtual hook; the filter owns no resources.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		#endregion


		#region IParameterCommonFilter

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

		public virtual VParameterItemType ItemType
		{
			get 
			{
				return mItemType;
			}
			set 
			{
				mItemType = value;
			}
		}

		#endregion

	#region private members

	/// <summary>
	/// Field initialisers run before the empty constructor body, so every new filter starts with
	/// both values set to kAll.
	/// </summary>
	private VParameterDataType mDataType = VParameterDataType.kAll;
	private VParameterItemType mItemType = VParameterItemType.kAll;

	#endregion
	}
}
