namespace ZenraRo.SensorConfigurator.Source.Configuration.I2C
{
    using System.Linq;
    using Source.Common;
    using Source.Common.CopyPaste;
    using Source.Configuration.Common;

    /// <summary>
    /// Represents an I2C sensor node.
    /// </summary>
    public class I2CConfig : SensorChannelHolderBase, IPasteTarget
    {
        /// <summary>
        /// Channels are added later through AddChannel, Paste or an import.
        /// </summary>
        public I2CConfig(SensorConfig parent)
            : base(parent)
        {
        }

        /// <inheritdoc />
        public override JaldaNex.Sensor.Interfaces.SensorTypes SensorType
        {
            get
            {
                return JaldaNex.Sensor.Interfaces.SensorTypes.I2C;
            }
        }

        /// <summary>
        /// Adds a new channel to the sensor configuration.
        /// </summary>
        /// <returns>The newly added channel.</returns>
        public I2CChannelConfig AddChannel()
        {
            var channel = new I2CChannelConfig(this);
            this.Channels.Add(channel);

            return channel;
        }

        /// <inheritdoc />
        public override void DoPostImportCleanup(ConfigItem lastAddedItem)
        {
            // Channel names are made unique before each channel cleans up its own children.
            this.MakeAllChannelNamesUnique(lastAddedItem);

            foreach (SensorChannelBase channel in this.Channels)
            {
                // The parent link is restored before the channel cleanup, which relies on Parent.
                channel.Parent = this;
                channel.DoPostImportCleanup(lastAddedItem);
            }
        }

        /// <summary>
        /// Checks if the item can be pasted into this one.
        /// </summary>
        /// <param name="source">The item which should be inserted.</param>
        /// <returns>True if the object can be pasted into this item.</returns>
        public bool CanPaste(object source)
        {
            return source is I2CChannelConfig;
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
            // Paste channel.
            I2CChannelConfig cfg = source as I2CChannelConfig;
            // Anything other than an I2C channel is silently ignored.
            if (cfg == null)
            {
                return;
            }

            // This is evaluated before the insert, otherwise the pasted channel would always match
            // itself.
            var nameChangeNeeded = this.Channels.Any(c => c.Name == cfg.Name);
            Utils.InsertIntoListAfterObject(this.Channels, cfg, pasteLocation);
            // The parent link is set before TryChangeName, which may look up sibling channels
            // through Parent.
            cfg.Parent = this;
            if (nameChangeNeeded)
            {
                // The new name is derived from the pasted channel's current name rather than from
                // the default numbered name.
                cfg.TryChangeName(this.FindFreeChannelNameCopied(cfg.Name), true);
            }
        }
    }
}
