// Host stand-in for part 006: the register of the configured events a filter block filters on.
using System.Collections.Generic;
using JaldaNex;

namespace HostStart.Afdx006
{
    public class AfdxEventConfigurationChecker : IEventConfigurationChecker
    {
        public List<IConfiguredEvent> Events { get; } = new List<IConfiguredEvent>();

        public void AddConfiguredEvent(IConfiguredEvent configuredEvent)
        {
            if (!Events.Contains(configuredEvent))
            {
                Events.Add(configuredEvent);
            }
        }

        public void RemoveConfiguredEvent(IConfiguredEvent configuredEvent)
        {
            Events.Remove(configuredEvent);
        }
    }
}
