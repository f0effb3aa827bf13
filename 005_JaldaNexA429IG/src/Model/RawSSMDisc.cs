using System.ComponentModel;

namespace JaldaNex.A429.IG.Model
{
	/// <summary>
	/// An SSM value for discrete coded labels
	/// </summary>
	public enum RawSSMDisc
	{
		/// <summary>
		/// 00
		/// </summary>
		[Description("Verified Data, Normal Operation")]
		VerifiedData_NormalOperation,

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
		[Description("Failure Warning")]
		FailureWarning,
	}
}
