using System.ComponentModel;

namespace JaldaNex.A429.IG.Model
{
	/// <summary>
	/// A 2Bit SSM value.
	/// </summary>
	public enum RawSSM2Bit
	{
		/// <summary>
		/// 00
		/// </summary>
		[Description("00")]
		Value00, 

		/// <summary>
		/// 01
		/// </summary>
		[Description("01")]
		Value01,

		/// <summary>
		/// 10
		/// </summary>
		[Description("10")]
		Value10,

		/// <summary>
		/// 11
		/// </summary>
		[Description("11")]
		Value11,
	}
}
