/*
 * Rounding choice: None, the zero default, or ToMs.
 */
namespace Vector.Common.Forms
{
	public enum RoundUpMode
	{
		None,
		ToMs,
	}
}
