namespace JaldaNex.A429.IG.Model
{
	/// <summary>
	/// A 2 Bit SDI value.
	/// </summary>
	public enum RawSDI2Bit
	{
		/// <summary>
		/// 00
		/// </summary>
		Value00, 

		/// <summary>
		/// 01
		/// </summary>
		Value01,

		/// <summary>
		/// 10
		/// </summary>
		Value10,

		/// <summary>
		/// 11
		/// </summary>
		Value11,
	}
}
