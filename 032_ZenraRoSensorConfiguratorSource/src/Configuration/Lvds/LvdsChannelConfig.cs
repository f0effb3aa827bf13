namespace ZenraRo.SensorConfigurator.Source.Configuration.Lvds
{
    using Source.Common;
    using Source.Common.CopyPaste;
    using Source.Configuration.Common;
    using Source.Configuration.Interfaces;

    /// <summary>
    /// Represents the configuration of an LVDS channel.
    /// </summary>
    public class LvdsChannelConfig : SensorChannelBase, ICopyable, IPasteTarget, IUartBasedChannel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LvdsChannelConfig"/> class.
        /// </summary>
        /// <param name="parent">Parent sensor.</param>
        public LvdsChannelConfig(SensorChannelHolderBase parent)
            : base(parent)
        {
            // Default serial settings: 9600 bit/s with 8 data bits, 1 stop bit and no parity.
            this.Baudrate = 9600;
            this.NumDataBits = 8;
            this.NumStopBits = 1;
            this.Parity = UartParities.None;
        }

        /// <summary>
        /// Gets or sets the baud rate (bit/s).
        /// </summary>
        /// <value>The baud rate (bit/s).</value>
        public uint Baudrate { get; set; }

        /// <summary>
        /// Gets or sets the number of data bits.
        /// </summary>
        /// <value>The number of data bits.</value>
        public uint NumDataBits { get; set; }

        /// <summary>
        /// Gets or sets the number of stop bits.
        /// </summary>
        /// <value>The number of stop bits.</value>
        public uint NumStopBits { get; set; }

        /// <summary>
        /// Gets or sets the parity used.
        /// </summary>
        /// <value>The parity used.</value>
        public UartParities Parity { get; set; }

        /// <summary>
        /// Checks if the passed item can be pasted into this object.
        /// </summary>
        /// <param name="source">The item which should be inserted.</param>
        /// <returns>True if the object can be pasted into this item.</returns>
        public bool CanPaste(object source)
        {
            // A channel whose parent is missing or of another type accepts nothing.
            LvdsConfig parent = this.Parent as LvdsConfig;
            return parent != null && parent.CanPaste(source);
        }

        /// <summary>
        /// Checks if the object can be dropped.
        /// </summary>
        /// <param name="source">The item which should be inserted.</param>
        /// <returns>True if the object can be pasted into this item.</returns>
        public bool CanDrop(object source)
        {
            return this.CanPaste(source);
        }

        /// <summary>
        /// Pastes the item into this one.
        /// </summary>
        /// <param name="source">The item which is being inserted.</param>
        /// <param name="pasteLocation">The item into which the source should be inserted.</param>
        public void Paste(object source, object pasteLocation)
        {
            // Pastes are forwarded to the node with this channel as the location, so the new
            // channel is inserted after this one.
            LvdsConfig parent = this.Parent as LvdsConfig;
            if (parent != null)
            {
                parent.Paste(source, this);
            }
        }

        /// <summary>
        /// Copies an object.
        /// </summary>
        /// <returns>The copy of the object.</returns>
        new public object Copy()
        {
            // The channel has only simple values, so copying its properties is enough.
            var copy = new LvdsChannelConfig(null);
            Utils.CopyProperties(this.GetType(), this, copy);

            // CopyProperties also copies the parent reference, so it is cleared to leave the copy
            // detached.
            copy.Parent = null;
            return copy;
        }
    }
}
