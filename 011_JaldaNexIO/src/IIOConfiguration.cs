using System;
using System.Collections;
using System.Collections.Generic;

namespace JaldaNex.IO
{
	/// <summary>
	/// Interface for the IOConfiguration of one device entry.
	/// </summary>
	public interface IIOConfiguration : ICloneable, IEnumerable<IConfig>
	{
		int Count { get; }
		string FileName { get; }
		IConfig this[int index] { get; }

		/// <summary>
		/// Indexes the config list. Implementations need to keep it within 0..Count-1 as configs
		/// are deleted or reordered.
		/// </summary>
		int LastUsedConfigIndex { get; set; }

		/// <summary>
		/// Reorders the configs in the list.
		/// </summary>
		/// <param name="fromIndex">Index that needs to be moved.</param>
		/// <param name="toIndex">Index to insert before.</param>
		void ReorderConfig(int fromIndex, int toIndex);

		void AddIOCabConfig();
		void AddIOPiggyConfig();
		/// <summary>
		/// The variant is passed as an int, unlike the navigator, which passes a VN1600Variant.
		/// </summary>
		void AddVN1600IOConfig(int variant);
		void DeleteIOConfig(uint index);
		bool AdaptToHardware();
	}
}
