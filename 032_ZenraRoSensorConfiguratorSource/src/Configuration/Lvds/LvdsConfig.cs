namespace ZenraRo.SensorConfigurator.Source.Configuration.Lvds
{
    using System.Linq;
    using JaldaNex.Sensor.Interfaces;
    using Source.Common;
    using Source.Common.CopyPaste;
    using Source.Configuration.Common;

    /// <summary>
    /// Represents an LVDS sensor node.
    /// </summary>
    public class LvdsConfig : SensorChannelHolderBase, IPasteTarget
    {
        /// <summary>
        /// Channels are added later through AddChannel, Paste or an import.
        /// </summary>
        public LvdsConfig(SensorConfig parent)
            : base(parent)
        {
        }

        /// <inheritdoc />
        public override SensorTypes SensorType
        {
            get
            {
                return SensorTypes.LvdsSPCP;
            }
        }

        /// <summary>
        /// Adds a new channel to the sensor configuration.
        /// </summary>
        /// <returns>The newly added channel.</returns>
        public LvdsChannelConfig AddChannel()
        {
            var channel = new LvdsChannelConfig(this);
            this.Channels.Add(channel);

            return channel;
        }

        /// <inheritdoc />
        public override void DoPostImportCleanup(ConfigItem lastAddedItem)
        {
            // Names are made unique before the parent links are restored.
            this.MakeAllChannelNamesUnique(lastAddedItem);

            foreach (SensorChannelBase channel in this.Channels)
            {
                // The parent link is restored for each channel before its own cleanup runs.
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
            return source is LvdsChannelConfig;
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
            LvdsChannelConfig cfg = source as LvdsChannelConfig;
            // Anything other than an LVDS channel is silently ignored.
            if (cfg == null)
            {
                return;
            }

            // Evaluated before the insert, otherwise the pasted channel would always match itself.
            var nameChangeNeeded = this.Channels.Any(c => c.Name == cfg.Name);
            Utils.InsertIntoListAfterObject(this.Channels, cfg, pasteLocation);
            // The parent link is set before TryChangeName, which may look up sibling channels
            // through Parent.
            cfg.Parent = this;
            if (nameChangeNeeded)
            {
                // On a clash, the new name is derived from the pasted channel's current name.
                cfg.TryChangeName(this.FindFreeChannelNameCopied(cfg.Name), true);
            }
        }
    }
}
