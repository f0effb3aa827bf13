namespace ZenraRo.SignalGenerators
{
	/// <summary>
	/// CANoe license variants
	/// </summary>
    public enum LicenseVariants
    {
		/// <summary>
		/// CANoe PRO license
		/// </summary>
        CANoe_PRO,
		/// <summary>
		/// CANoe RUN license
		/// </summary>
		CANoe_RUN,
		/// <summary>
		/// CANoe PEX license
		/// </summary>
		CANoe_PEX
    }
}
