namespace JaldaNex.IO
{
	/// <summary>
	///	Available modes for an device configuration.
	/// </summary>
	public enum ConfigType
	{
		/// <summary>
		/// Disabled is the first member, so it is also the default value.
		/// </summary>
		Disabled, 
		Standard,
		Custom
	}
}
