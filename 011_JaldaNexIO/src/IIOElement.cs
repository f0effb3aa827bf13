using System;

namespace JaldaNex.IO
{
	/// <summary>
	/// Interface for a single IO element.
	/// </summary>
	public interface IIOElement : ICloneable
	{
		/// <summary>
		/// The meaning of each Function value depends on the pin and on the device.
		/// </summary>
		IOMode Mode { get; set; }
        string Name { get; set; }
	}
}
