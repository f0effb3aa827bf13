/*
 * Four indicator color choices, valued zero to three in declaration order.
 */
namespace Vector.Common.DevExpress
{
	public enum IndicatorColors
	{
		Black,
		OfficeBlue,
		VectorGray,
		VectorRed
	}
}
