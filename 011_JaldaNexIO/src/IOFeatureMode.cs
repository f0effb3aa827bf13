namespace JaldaNex.IO
{
	/// <summary>
	/// Available feature modi of the IO handling class.
	/// Where Disabled implies no hardware at all
	/// and DisplayOnly prevents the usage of some settings relevant methods
	/// ans may lead to exceptions if used anyway.
	/// </summary>
    public enum IOFeatureMode
    {
        /// <summary>
        /// Disabled means no hardware is present at all. DisplayOnly can throw from the settings
        /// methods.
        /// </summary>
        Disabled, DisplayOnly, Full
    }
}
