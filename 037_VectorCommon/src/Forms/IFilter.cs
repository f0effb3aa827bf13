/*
 * Single predicate that decides whether a given string passes.
 */
namespace Vector.Common.Forms
{
	public interface IFilter
	{
		bool PassesFilter(string current);
	}
}
