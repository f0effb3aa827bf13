/*
 * Tells whether a label has no SDI or a two-bit SDI.
 */
namespace JaldaNex.A429.IG.Model
{
	public enum RawSDIType
	{
		None,

		SDI_2_BIT
	}
}
