/*
 * Number display choice: Decimal, the zero default, or Hexadecimal.
 */
namespace Vector.Common
{
	public enum NumericalMode
	{
		Decimal,
		Hexadecimal
	};
}
