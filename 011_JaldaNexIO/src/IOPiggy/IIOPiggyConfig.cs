/*
 * Declares the IOPiggy settings model. A config exposes analog, digital and PWM pin elements plus
 * three swappable settings objects, and each settings object pairs its writable values with
 * read-only k-prefixed bounds for them. Nothing here enforces those bounds, so a caller or
 * implementation has to check them.
 */
using System;

namespace JaldaNex.IO.IOPiggy
{
	/// <summary>
	/// Settings to configure the digital ports for IOPiggy hardware.
	/// </summary>
    public interface IDigiSettings : ICloneable
    {
        /// <summary>
        /// kMin/kMaxDigiInputThreshold bound InputThreshold, and one kMin/kMaxDigiOutputHoldTime
        /// pair serves both hold times.
        /// </summary>
        double InputThreshold { get; set; }
        double LowHoldTime { get; set; }
        double HighHoldTime { get; set; }
        HighLevel OutputHighLevel { get; set; }
        #region ReadOnlyProperties
        double kMaxDigiInputThreshold { get; }
        double kMaxDigiOutputHoldTime { get; }
        double kMinDigiInputThreshold { get; }
        double kMinDigiOutputHoldTime { get; }
        #endregion
    }

	/// <summary>
	/// Configuration for the IOPiggy.
	/// </summary>
    public interface IIOPiggyConfig : IConfig
    {
        /// <summary>
        /// The pin arrays are get-only, so the array reference can't be replaced through this
        /// interface, though its elements still can.
        /// </summary>
        IIOElement[] AnalogPins { get; }
        IIOElement[] DigiIOPins { get; }
        IDigiSettings DigiSettings { get; set; }
        IIOElement PWMPin { get; }
        IPWMSettings PWMSettings { get; set; }
        ITriggerSettings TriggerSettings { get; set; }
        string[] GetProtectedSysVarNames();
    }

	/// <summary>
	/// PWM settings for IOPiggy.
	/// </summary>
    public interface IPWMSettings : ICloneable
    {
        /// <summary>
        /// This is a separate type from JaldaNex.IO.IOCab.IPWMSettings, which uses uint values and
        /// has no capture timeout or bounds.
        /// </summary>
        double CaptureTimeout { get; set; }
        double DutyCycle { get; set; }
        double Frequency { get; set; }
        #region ReadOnlyProperties
        double kMaxCaptureTimeout { get; }
        double kMaxDutyCycle { get; }
        double kMaxFrequency { get; }
        double kMinCaptureTimeout { get; }
        double kMinDutyCylce { get; }
        double kMinFrequency { get; }
        #endregion
    }

	/// <summary>
	/// Settings for the trigger functions of IOPiggy.
	/// </summary>
    public interface ITriggerSettings : ICloneable
    {
        /// <summary>
        /// Analog, digital and PWM acquisition each pick their own TriggerType, so they can use
        /// different triggers.
        /// </summary>
        double AnalogTriggerLevel { get; set; }
        uint CycleTime { get; set; }
        uint DigitalTriggerPinMask { get; set; }
        TriggerType AnalogAcquisition { get; set; }
        TriggerType DigitalAcquisition { get; set; }
        TriggerType PWMAcquisition { get; set; }
        EdgeType AnalogEdgeDetection { get; set; }
        EdgeType DigitalEdgeDetection { get; set; }
        #region ReadOnlyProperties
        double kMaxAnalogTriggerLevel { get; }
        uint kMaxCycleTime { get; }
        double kMinAnalogTriggerLevel { get; }
        uint kMinCycleTime { get; }
        #endregion
    }

	/// <summary>
	/// Available behaviour for all acquisition types.
	/// </summary>
    public enum TriggerType
    {
        /// <summary>
        /// This is a separate type from JaldaNex.IO.VN1630IO.TriggerType despite the identical
        /// members, so moving values between them needs a cast or mapping.
        /// </summary>
        Cyclic, TriggerDigital, TriggerAnalog
    }
}
