namespace Vector.Common.Forms
{
	/// <summary>
	/// Four time display choices; None is zero and the default value.
	/// </summary>
	public enum TimeDisplayMode
	{
		None,
		RelativeSeconds,
		RelativeFullTime,
		AbsoluteDateTime
	}
}
