namespace JaldaNex.A429.IG.Model
{
	/// <summary>
	/// The enum would be unnecessary if we had an integer range attribute (which
	/// we likely are not going to get...). And also its values could be mapped in 
	/// a more sophisticated way, the current design was chosen to maintain historical
	/// compatibility...
	/// </summary>
	public enum A429Parity
	{
		/// <summary>
		/// 0 
		/// </summary>
		Hardware, 

		/// <summary>
		/// 1
		/// </summary>
		Disabled,

		/// <summary>
		/// 2
		/// </summary>
		Odd,

		/// <summary>
		/// 3
		/// </summary>
		Even,
	}
}
