using System.ComponentModel;

namespace JaldaNex.A429.IG.Model
{
	/// <summary>
	/// An SSM value for BNR coded labels
	/// </summary>
	public enum RawSSMBNR
	{
		/// <summary>
		/// 00
		/// </summary>
		[Description("Failure Warning")]
		FailureWarning,

		/// <summary>
		/// 01 
		/// </summary>
		[Description("No Computed Data")]
		NoComputedData,

		/// <summary>
		/// 10
		/// </summary>
		[Description("Functional Test")]
		FunctionalTest,

		/// <summary>
		/// 11
		/// </summary>
		[Description("Normal Operation")]
		NormalOperation,
	}
}
