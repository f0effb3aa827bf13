// Stand-in for the host's register of the configured events a block filters on (namespace JaldaNex).
namespace JaldaNex
{
    public interface IEventConfigurationChecker
    {
        void AddConfiguredEvent(IConfiguredEvent configuredEvent);

        void RemoveConfiguredEvent(IConfiguredEvent configuredEvent);
    }
}
