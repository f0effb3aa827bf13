namespace JaldaNex.A429
{
    /// <summary>
    /// The run-time interface for all A429 bus events
    /// </summary>
    public interface IA429BusEvent : IBusEvent, IEvent
    {
        /// <summary>
        /// Gets or sets the bit count -- should be always 32.
        /// </summary>
        byte BitCount{ get; }

        /// <summary>
        /// Gets or sets the value of the logged application.
        /// </summary>
        long EventDuration{ get; }

        /// <summary>
        /// Gets or sets the value for the beginning of the bus message.
        /// </summary>
        long StartOfFrame { get; }

        /// <summary>
        /// See <see cref="IEvent.LongName">IEvent</see>.
        /// </summary>
        string EventTypeName { get; }
    }
}
