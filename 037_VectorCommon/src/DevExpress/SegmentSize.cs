/*
 * Four segment sizes, Small = 0 through VeryLarge = 3, in declaration order.
 */
namespace Vector.Common.DevExpress
{
	public enum SegmentSize
	{
		Small,
		Medium,
		Large,
		VeryLarge
	}
}
