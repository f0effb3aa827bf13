/*
 * Holds the bus type and channel number used to select physical networks. A new filter starts with
 * kNotSet and -1, and the setters store any value, including other negative channels, without
 * checking.
 */
using System;

namespace Vector.SymbolAccess
{
	class VPhysicalNetworkFilter : IPhysicalNetworkFilter
	{
		#region constructor

		public VPhysicalNetworkFilter()
		{
			mBusType = VBusType.kNotSet;
			mChannelNumber = -1;
		}

		#endregion


		#region IDispose

		public void Dispose()
		{
			Dispose(true);
            GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Empty virtual hook; the filter holds only value fields.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		#endregion


		#region IPhysicalNetworkFilter

		public virtual VBusType BusType
		{
			get 
			{
				return mBusType;
			}
			set 
			{
				mBusType = value;
			}
		}

		public virtual short ChannelNumber
		{
			get 
			{
				return mChannelNumber;
			}
			set 
			{
				mChannelNumber = value;
			}
		}

		#endregion

		#region private members

		private VBusType mBusType;
		/// <summary>
		/// Declared as short, so a channel number can only range from -32768 to 32767.
		/// </summary>
		private short mChannelNumber;

		#endregion
	}
}
