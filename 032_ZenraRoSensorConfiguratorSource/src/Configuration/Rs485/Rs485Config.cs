using System.Linq;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Common.CopyPaste;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Uart;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Rs485
{
    /// <summary>
    ///  Specialized UART parameter configuration for use with the RS-485 EasyCable.
    /// </summary>
    public class Rs485Config : SensorChannelHolderBase, IPasteTarget
    {
        #region construction
        /// <summary>
        /// Initializes a new instance of the <see cref="Rs485Config"/> class.
        /// </summary>
        /// <param name="parent">The associated parent config.</param>
        public Rs485Config(SensorConfig parent)
            : base(parent)
        {
        }
        #endregion construction

        #region properties
        /// <summary>
        /// Gets the type of the sensor.
        /// </summary>
        /// <value>The type of the sensor.</value>
        public override SensorTypes SensorType
        {
            get { return SensorTypes.Rs485; }
        }
        #endregion properties

        #region methods
        /// <summary>
        /// Adds an RS-485 channel.
        /// </summary>
        /// <returns>Returns the added RS-485 channel.</returns>
        public new Rs485ChannelConfig AddChannel()
        {
            // New channels are appended at the end; no duplicate name check is done here, unlike
            // Paste.
            var channel = new Rs485ChannelConfig(this);
            Channels.Add(channel);
            return channel;
        }

        /// <summary>
        /// Allows manual override for doing some configuration object management, e.g. reconnecting references or
        /// cleaning up references. This is called e.g. after an import.
        /// </summary>
        /// <param name="lastAddedItem">The last item which has been added, can be null.</param>
        public override void DoPostImportCleanup(ConfigItem lastAddedItem)
        {
            // Names are made unique before parents are restored, so this call must not depend on
            // the channel parent links.
            MakeAllChannelNamesUnique(lastAddedItem);

            foreach (var channelConfig in Channels)
            {
                // Imported channels lack a parent link; it is restored before each channel's own
                // cleanup runs.
                channelConfig.Parent = this;
                channelConfig.DoPostImportCleanup(lastAddedItem);
            }
        }

        /// <summary>
        /// Indicates if an object is valid for pasting.
        /// </summary>
        /// <param name="source">The object to paste.</param>
        /// <returns>True if the object may be pasted.</returns>
        public bool CanPaste(object source)
        {
            // Only RS-485 channels are accepted; a plain UART channel is rejected even though both
            // are UART-based.
            return source is Rs485ChannelConfig;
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
        /// Paste an RS-485 channel config into this configuration.
        /// </summary>
        /// <param name="source">The object to paste.</param>
        /// <param name="pasteLocation">
        /// The specific object in the tree at which to paste. All objects
        /// will be pasted at this location.
        /// </param>
        public void Paste(object source, object pasteLocation)
        {
            // Any other type is ignored silently, so callers should check CanPaste first.
            var cfg = source as Rs485ChannelConfig;

            if (cfg == null)
            {
                return;
            }

            // Checked before insertion; afterwards the pasted channel would always match its own
            // name.
            bool nameChangeRequired = Channels.Any(s => s.Name == cfg.Name);

            // A null pasteLocation, as used by SensorConfig.AppendConfig, still inserts the
            // channel.
            Utils.InsertIntoListAfterObject(Channels, cfg, pasteLocation);

            // The parent is set before renaming because the name lookup goes through it.
            cfg.Parent = this;

            // circumvents TService unique name checks
            if (nameChangeRequired)
            {
                // The fallback lets a still-invalid name be replaced by a generic free name
                // instead of throwing.
                cfg.TryChangeName(FindFreeChannelNameCopied(cfg.Name), allowFallback: true);
            }
        }
        #endregion methods

    }
}
