using System;
using System.Diagnostics.CodeAnalysis;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Common.CopyPaste;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Interfaces;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Uart
{
    /// <summary>
    ///     Configuration of a UART channel.
    /// </summary>
    public class UartChannelConfig : SensorChannelBase, ICopyable, IPasteTarget, Interfaces.IUartBasedChannel
    {
        #region Instance Data

        /// <summary>
        ///     The baudrate in Baud (1/s).
        /// </summary>
        public UInt32 Baudrate { get; set; }

        /// <summary>
        ///     Indicates whether the simulated channel uses the more general typical RS232 levels or fixed TTL levels for idle and
        ///     data transmission.
        ///     Also <see cref="VoltageHighV" />.
        /// </summary>
        public bool IsRs232Mode { get; set; }

        /// <summary>
        ///     The number of data bits
        /// </summary>
        public UInt32 NumDataBits { get; set; }

        /// <summary>
        ///     The number of stop bits
        /// </summary>
        public UInt32 NumStopBits { get; set; }

        /// <summary>
        ///     Selects the parity method.
        /// </summary>
        public UartParities Parity { get; set; }

        /// <summary>
        ///     The high voltage level in volt to use during the simulation.
        ///     Only available in RS232 mode, fixed at 3.3V in TTL mode.
        /// </summary>
        public double VoltageHighV { get; set; }

        #endregion

        #region C'tor

        public UartChannelConfig(UartConfig parent)
            : base(parent)
        {
            //
            // Initialize default values
            //
            VoltageHighV = 5;
            // The defaults are 9600 baud, 8 data bits, 1 stop bit, no parity, in RS232 mode at 5 V
            // high level.
            Baudrate = 9600;
            NumDataBits = 8;
            NumStopBits = 1;
            IsRs232Mode = true;
            Parity = UartParities.None;
        }
        #endregion

        #region Interface Overrides

        /// <summary>
        ///     Checkes wheter the given source can be pasted (or dragged) into this item.
        /// </summary>
        /// <param name="source">The source item being pasted or dragged.</param>
        /// <returns>True if paste (or drag) is permitted.</returns>
        public Boolean CanPaste(object source)
        {
            // The parent is typed as the base holder, so a non-UART or missing parent simply
            // refuses the paste.
            UartConfig holder = this.Parent as UartConfig;
            return (holder != null) && holder.CanPaste(source);
        }

        /// <summary>
        ///     Checkes wheter the given source can be dropped in this item.
        /// </summary>
        /// <param name="source">The source item being dragged.</param>
        /// <returns>True if drop is permitted.</returns>
        public Boolean CanDrop(object source)
        {
            return CanPaste(source);
        }

        /// <summary>
        ///     Performs the actual paste (or drag) operation.
        /// </summary>
        /// <param name="source">The object to paste.</param>
        /// <param name="pasteLocation">The location to paste the item.</param>
        public void Paste(object source, object pasteLocation)
        {
            UartConfig holder = this.Parent as UartConfig;
            // Without a UART parent the paste is silently ignored.
            if (holder != null)
            {
                holder.Paste(source, this);
            }
        }

        /// <summary>
        ///     Creates a copy of this instance.
        /// </summary>
        /// <returns>A new, unique UartChannelConfig instance.</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1126:PrefixCallsCorrectly", Justification = "Already got a this in Utils.Copy().")]
        public object Copy()
        {
            // The copy is shallow: all properties are plain values, so no list needs repairing.
            // Parent is cleared so the clone starts detached.
            UartChannelConfig result = new UartChannelConfig(null);
            Utils.CopyProperties(GetType(), this, result);

            result.Parent = null;

            return result;
        }

        #endregion
    }
}
