// Stand-in for the host's configured CAT parameter (namespace JaldaNex).
namespace JaldaNex
{
    public interface IConfiguredCATParameter : IConfiguredValueObject
    {
    }
}
