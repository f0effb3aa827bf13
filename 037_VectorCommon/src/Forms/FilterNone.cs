/*
 * Filter whose PassesFilter returns true for every string.
 */
namespace Vector.Common.Forms
{
    internal class FilterNone : IFilter
    {
        public bool PassesFilter(string current)
        {
            return true;
        }
    }
}
