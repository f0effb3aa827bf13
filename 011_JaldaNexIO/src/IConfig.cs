using System;

namespace JaldaNex.IO
{
	/// <summary>
	/// Interface for a device configuration.
	/// </summary>
	public interface IConfig : ICloneable
	{
		/// <summary>
		/// Configuration type of the selected device.
		/// </summary>
		ConfigType ConfigType { get; set; }

		/// <summary>
		/// Name of the configuration - currently not editable.
		/// </summary>
		string Name { get; }
	}

	/// <summary>
	/// High level for PWM and Digital pins for IOPiggy device.
	/// </summary>
    public enum HighLevel
    {
        /// <summary>
        /// High5V is the first member, so it is also the default value.
        /// </summary>
        High5V,
        High12V
    }
}
