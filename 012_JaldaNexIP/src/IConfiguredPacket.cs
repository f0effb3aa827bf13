using System;
using System.Runtime.Serialization;

namespace JaldaNex.IP
{

    /// <summary>
    /// IConfiguredPacket represents a type of CANalyzer.IP database object in the Setup Design View.
    /// </summary>
    public interface IConfiguredPacket : IConfiguredEvent, ISerializable, IDisposable
    {

        /// <summary>
        /// Get or set the application channel.
        /// </summary>
        ApplicationChannel AppChannel { get; set; }

        /// <summary>
        /// Get or set the value for the 'direction' filter condition.
        /// </summary>
        int DirFlag { get; set; }

        /// <summary>
        /// Set a custom filter condition.
        /// </summary>
        /// <param name="condition">The custom filter condition to add.</param>
        /// <returns>True, if the custom filter condition has been set, false otherwise.</returns>
        bool SetCondition(Condition condition);

    }

}
