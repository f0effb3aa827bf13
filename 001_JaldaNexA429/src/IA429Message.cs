using System.Collections.ObjectModel;

namespace JaldaNex.A429
{
    /// <summary>
    /// The run-time interface for A429 messages
    /// </summary>
    public interface IA429Message : IA429BusEvent
    {
        /// <summary>
        /// Gets or sets the identifier of the bus message.
        /// </summary>
        uint ID { get; }

        /// <summary>
        /// Gets or sets the value for the initial segment of the CAN-A429 message represented during the synchronous idle period of the physical bus.
        /// </summary>
        long SamplePoint { get; set; }

        /// <summary>
        /// Gets or sets the resynchronization value of the A429 bus message
        /// </summary>
        byte SyncJumpWidth { get; set; }

        /// <summary>
        /// Gets or sets the CAN bus time logic cycle of the bus message.
        /// </summary>
        byte BTLCycles { get; set; }

        /// <summary>
        /// Returns the data bytes.
        /// </summary>
        ReadOnlyCollection<byte> DataBytes { get; }
    }
}
