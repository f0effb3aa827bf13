/*
 * Names the outcome of checking a value against a minimum and a maximum limit.
 */
namespace JaldaNex.A429.IG.Model.Database
{
    internal enum MinMaxComparisonResult
    {
        Invalid,
        WithinLimits,
        ExceedsMax,
        FallsBelowMin
    }
}
