/*
 * Lists the operators for database filter conditions: logical combination, existence, numeric
 * comparisons and string matching.
 */
namespace JaldaNex.IP
{
    /// <summary>
    /// Database filter operators
    /// </summary>
    public enum Operation
    {
        And,
        Or,
        Exists,
        IsEqual,
        IsNotEqual,
        IsGreaterThan,
        IsGreaterThanOrEqual,
        IsLessThan,
        IsLessThanOrEqual,
        Contains,
        StartsWith
    };
}
