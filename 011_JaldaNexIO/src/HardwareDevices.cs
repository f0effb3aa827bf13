namespace JaldaNex.IO
{
	/// <summary>
	/// Device usage for communication access.
	/// </summary>
    public enum HardwareDevices
    {
        /// <summary>
        /// None is the first member, so it is also the default value.
        /// </summary>
        None, IOPiggy, VN1630IO, IOCab
    }
}
