/*
 * Two-value choice: Left, which is 0 and the default value, or Right, which is 1.
 */
namespace Vector.Common.Forms
{
	public enum Alignment
	{
		Left,
		Right
	}
}
