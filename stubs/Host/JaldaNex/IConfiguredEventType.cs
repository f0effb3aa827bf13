// Stand-in for the host's configured bus event type (namespace JaldaNex): bus events (error frames etc.) the host filters on.
namespace JaldaNex
{
    public interface IConfiguredEventType : IConfiguredValueObject, IConfiguredEvent
    {
        int EventType { get; }

        uint ChannelNumber { get; }
    }
}
