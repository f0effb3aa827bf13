namespace JaldaNex.IO
{
	/// <summary>
	/// Available modes for a pin.
	/// </summary>
    public enum IOMode
    {
		/// <summary>
		/// Disabled is the first member, so it is also the default value.
		/// </summary>
		Disabled, Function1, Function2, Function3, Function4
	}
}
