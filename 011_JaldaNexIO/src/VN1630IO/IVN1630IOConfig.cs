using System;

namespace JaldaNex.IO.VN1630IO
{
	/// <summary>
	/// Settings of the trigger properies for the VN1630.
	/// </summary>
    public interface ITriggerSettings : ICloneable
    {
        /// <summary>
        /// The cycle time has to lie between kMinCycleTime and kMaxCycleTime.
        /// </summary>
        uint CycleTime { get; set; }
        bool UpdateOnChange { get; set; }
        #region ReadOnlyProperties
        uint kMaxCycleTime { get; }
        uint kMinCycleTime { get; }
        #endregion ReadOnlyProperties
    }

	/// <summary>
	/// Configuration for the VN1630 hardware.
	/// </summary>
    public interface IVN1630IOConfig : IConfig
    {
        IIOElement[] AnalogPins { get; }
        IIOElement[] DigiIOPins { get; }
        ITriggerSettings TriggerSettings { get; set; }
		/// <summary>
		/// Holds the variant index that was given to AddVN1600IOConfig.
		/// </summary>
		int Variant { get; }
    }

	/// <summary>
	/// Available behaviours for all acquisitions.
	/// </summary>
	public enum TriggerType
	{
		/// <summary>
		/// This enum is separate from the IOPiggy TriggerType even though its members are the same.
		/// </summary>
		Cyclic,
		TriggerDigital,
		TriggerAnalog
	}
}
