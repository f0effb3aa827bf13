namespace JaldaNex.IO
{
	/// <summary>
	/// Edge type detection for interrupt handling of the
	/// IOPiggy device.
	/// </summary>
    public enum EdgeType
    {
        /// <summary>
        /// Both means that interrupts fire on the rising and on the falling edge.
        /// </summary>
        Rising,
        Falling,
        Both
    }
}
