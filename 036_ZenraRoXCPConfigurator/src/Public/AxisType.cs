namespace ZenraRo.XCPConfigurator.Public
{
	/// <summary>
	/// Specifies the axis type of a characteristic value so that
	/// script developers can detect the axis type of the parameter
	/// values (planned for a future release)
	/// </summary>
	public enum AxisType
	{
		/// <summary>
		/// kNone marks a non-axis value and is used only internally.
		/// </summary>
		kNone,// not an axis, only for internal use
		kStandard,
		kFixed,
		kShared
	};
}
