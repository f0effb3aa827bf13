using System.ComponentModel;

namespace JaldaNex.A429.IG.Model
{
		/// <summary>
		/// An SSM value for BCD coded labels
		/// </summary>
		public enum RawSSMBCD
		{
			/// <summary>
			/// 00 
			/// </summary>
				[Description("Plus, North, East, Right, To, Above")]
				Plus_North_East_Right_To_Above,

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
				[Description("Minus, South, West, Left, From, Below")]
				Minus_South_West_Left_From_Below,
		}
}
