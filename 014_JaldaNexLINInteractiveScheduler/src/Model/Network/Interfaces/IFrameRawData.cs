/*
 * Frame data bytes, readable and writable as eight named properties B0 to B7 or through an int
 * indexer. Because it is an IPropertyList, changes can also be made by property name.
 */
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	public interface IFrameRawData : IPropertyList
	{
		#region Properties

		byte B0
		{
			get;
			set;
		}

		byte B1
		{
			get;
			set;
		}

		byte B2
		{
			get;
			set;
		}

		byte B3
		{
			get;
			set;
		}

		byte B4
		{
			get;
			set;
		}

		byte B5
		{
			get;
			set;
		}

		byte B6
		{
			get;
			set;
		}

		byte B7
		{
			get;
			set;
		}

		/// <summary>
		/// The indexer takes an int position; its accepted range is set by the implementation.
		/// </summary>
		byte this[int byteIndex]
		{
			get;
			set;
		}

		#endregion
	}
}
