using System;

namespace JaldaNex.IO.IOCab
{
	/// <summary>
	/// Settings for trigger acquisition in analog
	/// direction for the IOCab hardware.
	/// </summary>
	public interface IAnalogTriggerSettings : ICloneable
	{
		bool Active { get; set; }
		/// <summary>
		/// The level is an unsigned raw value. Its unit is not defined here.
		/// </summary>
		uint TriggerLevel { get; set; }
		VTriggerType TriggerType { get; set; }
	}

	/// <summary>
	/// Settings for optional calibration of the analog capture range.
	/// </summary>
    public interface ICaptureSettings : ICloneable
    {
		/// <summary>
		/// The member names stand for the range size, and the largest range comes first.
		/// </summary>
		VCaptureRange CaptureRange { get; set; }
    }

	/// <summary>
	/// Cyclic acquisition settings for the IOCab hardware.
	/// </summary>
    public interface ICyclicSettings : ICloneable
    {
        bool Active { get; set; }
        /// <summary>
        /// The update interval is given in milliseconds.
        /// </summary>
        uint UpdateTimeMs { get; set; }
    }

	/// <summary>
	/// Settings for trigger acquisition in digital direction
	/// for the IOCab hardware.
	/// </summary>
    public interface IDigitalTriggerSettings : ICloneable
    {
        bool Active { get; set; }
        /// <summary>
        /// Only pins 0 to 3 can serve as the digital trigger.
        /// </summary>
        VDigiTriggerPin TriggerPin { get; set; }
    }

	/// <summary>
	/// Configuration settings for the IOCab hardware variant.
	/// </summary>
	public interface IIOCabConfig : IConfig
	{
		/// <summary>
		/// These IOCab pins use IIOPin rather than the shared IIOElement.
		/// </summary>
		IIOPin[] AnalogPins { get; }
		IAnalogTriggerSettings AnalogTriggerSettings { get; set; }
		ICaptureSettings CaptureSettings { get; set; }
		ICyclicSettings CyclicSettings { get; set; }

		IIOPin[] DigiIOPins { get; }
		IDigitalTriggerSettings DigitalTriggerSettings { get; set; }

		/// <summary>
		/// There is a single PWM pin, and its timing comes from PWMSettings.
		/// </summary>
		IIOPin PWMPin { get; }
		IPWMSettings PWMSettings { get; set; }

		IRangeSettings RangeSettings { get; set; }

		/// <summary>
		/// These names belong to system variables that the configuration reserves for itself.
		/// </summary>
		string[] GetProtectedSysVarNames();
	}

	/// <summary>
	/// Interface for a single IO pin of the IOCab.
	/// </summary>
	public interface IIOPin : ICloneable
	{
		IOMode Mode { get; set; }
		string Name { get; set; }
	}

	/// <summary>
	/// Settings for optional PWM generation.
	/// </summary>
	public interface IPWMSettings : ICloneable
	{
		/// <summary>
		/// In IOCab these values are whole numbers, while IOPiggy uses doubles for the same
		/// settings.
		/// </summary>
		uint DutyCycle { get; set; }
		uint Frequency { get; set; }
		
	}

	/// <summary>
	/// Settings for capture range with corresponding calibration scale.
	/// </summary>
    public interface IRangeSettings : ICloneable
    {
        /// <summary>
        /// Each flag switches one of the two analog pins to the high range.
        /// </summary>
        bool HighRangeOnPin0 { get; set; }
        bool HighRangeOnPin1 { get; set; }
    }

	/// <summary>
	/// Allowed capture range.
	/// </summary>
    public enum VCaptureRange
    {
        /// <summary>
        /// The order of the members follows the order of the steps, so new ranges go at the end.
        /// </summary>
        CaptureRange10000,
        CaptureRange5000,
        CaptureRange2500,
        CaptureRange1250
    }

	/// <summary>
	/// Allowed trigger pin for the digital trigger.
	/// </summary>
    public enum VDigiTriggerPin
    {
        DigiTriggerPin0,
        DigiTriggerPin1,
        DigiTriggerPin2,
        DigiTriggerPin3
    }

	/// <summary>
	/// Type of trigger - defines the edge the interrupt is happening on.
	/// </summary>
    public enum VTriggerType
    {
        /// <summary>
        /// Transition fires on both the falling and the rising edge.
        /// </summary>
        FallingEdge,
        RisingEdge,
        Transition
    }
}
