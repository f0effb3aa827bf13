namespace JaldaNex.IO
{
	/// <summary>
	/// Result messages from user and IOService.
	/// </summary>
    public enum IOResult
    {
        /// <summary>
        /// A Warning result goes together with the entries in LastWarningMessages.
        /// </summary>
        Ok, Error, Warning
    }
}
