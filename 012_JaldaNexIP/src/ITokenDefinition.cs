/*
 * Exposes a token's designator and display name, as returned by lookups.
 */
namespace JaldaNex.IP
{
    public interface ITokenDefinition
    {
        string Designator { get; }
        string DisplayName { get; }
    }
}
