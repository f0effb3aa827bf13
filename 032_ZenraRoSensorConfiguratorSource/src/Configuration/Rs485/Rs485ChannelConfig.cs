using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Common.CopyPaste;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Interfaces;
using ZenraRo.SensorConfigurator.Resources.Strings;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Rs485
{
    /// <summary>
    /// Holds all the settings of a specialized UART channel for use with the RS-485 EasyCable.
    /// </summary>
    public class Rs485ChannelConfig : SensorChannelBase, ICopyable, IPasteTarget, IUartBasedChannel
    {
        #region properties

        /// <summary>
        /// Gets or sets the baudrate in bit per second.
        /// </summary>
        /// <value>The baudrate.</value>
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
        /// Gets or sets the parity bit setting.
        /// </summary>
        /// <value>The parity bit setting.</value>
        public UartParities Parity { get; set; }

        #endregion

        #region construction

        /// <summary>
        /// Initializes a new instance of the <see cref="Rs485ChannelConfig"/> class.
        /// </summary>
        /// <param name="parent">The parent config instance.</param>
        public Rs485ChannelConfig(SensorChannelHolderBase parent)
            : base(parent)
        {
            // Defaults give an 8N1 line at 9600 bit/s: 8 data bits, no parity, 1 stop bit.
            Baudrate = 9600;
            NumDataBits = 8;
            NumStopBits = 1;
            Parity = UartParities.None;
        }
        #endregion construction

        #region methods

        /// <summary>
        /// Indicates if an object is valid for pasting.
        /// </summary>
        /// <param name="source">The object to paste.</param>
        /// <returns>True if the object may be pasted.</returns>
        public bool CanPaste(object source)
        {
            // A copied channel has no parent, or may belong to another holder type; either way
            // nothing can be pasted onto it.
            var parent = Parent as Rs485Config;
            return parent != null && parent.CanPaste(source);
        }

        /// <summary>
        /// Indicates if an object is valid for dragging and dropping.
        /// </summary>
        /// <param name="source">The object to paste.</param>
        /// <returns>True if the object may be dragged and dropped into this area.</returns>
        public bool CanDrop(object source)
        {
            return CanPaste(source);
        }

        /// <summary>
        /// Pass along the paste command to the owning configuration.
        /// </summary>
        /// <param name="source">The object to paste.</param>
        /// <param name="pasteLocation">
        /// The specific object in the tree at which to paste. All objects
        /// will be pasted at this location.
        /// </param>
        public void Paste(object source, object pasteLocation)
        {
            var parent = Parent as Rs485Config;
            if (parent != null)
            {
                // Passes this channel as the location so the pasted item is inserted right after
                // it.
                parent.Paste(source, this);
            }
        }

        /// <summary>
        /// Copies the object by using a shallow copy. Reference to parent is not copied and has to be restored after copy operation.
        /// </summary>
        /// <returns>Returns a copy of the object.</returns>
        public object Copy()
        {
            // Built with a null parent so the constructor does not touch any holder; defaults are
            // then overwritten.
            var cp = new Rs485ChannelConfig(null);
            Utils.CopyProperties(GetType(), this, cp);
            // CopyProperties copies the parent reference too, so it is cleared to keep the copy
            // detached.
            cp.Parent = null;

            return cp;
        }
        #endregion methods

    }
}
