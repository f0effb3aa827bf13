namespace ZenraRo.XCPConfigurator.Public
{
	/// <summary>
	/// The type of a extended settings item
	/// </summary>
	public enum ExtendedSettingsType
	{
		/// <summary>
		/// This element is a numerical element (value with range)
		/// </summary>
		Numerical,
		/// <summary>
		/// This element is a collection element (list)
		/// </summary>
		Collection
	};
}
