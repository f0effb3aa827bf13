namespace ZenraRo.SensorConfigurator.Source.Configuration.I2C
{
    using System.Collections.Generic;
    using System.Linq;
    using Resources.Strings;
    using Source.Common;
    using Source.Common.CopyPaste;
    using Source.Configuration.Common;
    using Source.Configuration.Interfaces;

    /// <summary>
    /// Holder for I2CSignalConfig objects.
    /// </summary>
    public class I2CSignalHolderConfig : ConfigItem, IPasteTarget, ISignalHolder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="I2CSignalHolderConfig"/> class.
        /// </summary>
        /// <param name="parent">Parent instance.</param>
        public I2CSignalHolderConfig(I2CFrameConfig parent)
        {
            // Both lists start empty; Name is never set here and stays null until assigned.
            this.Parent = parent;
            this.Signals = new List<I2CSignalConfig>();
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the parent object.
        /// </summary>
        public I2CFrameConfig Parent { get; set; }

        /// <summary>
        /// Gets or sets the signal configs.
        /// </summary>
        public List<I2CSignalConfig> Signals { get; set; }

        /// <summary>
        /// Adds a new signal.
        /// </summary>
        /// <returns>The newly added signal.</returns>
        public I2CSignalConfig AddSignal()
        {
            // The new signal starts where the furthest-reaching signal ends; for example, signals
            // at 0+8 and 8+16 give offset 24, and an empty list gives 0.
            uint offset = this.Signals.Any() ? this.Signals.Max(s => s.OffsetBits + s.LengthBits) : 0;
            // Signal names are unique only within this holder, so read and write holders may reuse
            // the same names.
            var signalConfig = new I2CSignalConfig(this) { Name = this.FindFreeSignalName(), OffsetBits = offset };
            this.Signals.Add(signalConfig);

            return signalConfig;
        }

        /// <summary>
        /// Finds a signal name which is not yet used in this holder.
        /// Note that it will not try to change existing names to match the default format.
        /// </summary>
        /// <returns>Free signal name.</returns>
        public string FindFreeSignalName()
        {
            return
                Utils.FindFreeItemName(
                    (suggestedName) =>
                    this.Signals.All(
                        (ch) => ch.Name != suggestedName),
                        FixedStrings.DefaultSignalName);
        }

        /// <summary>
        /// Checks if the passed item can be pasted into this object.
        /// </summary>
        /// <param name="source">The item which should be inserted.</param>
        /// <returns>True if the item can be pasted into this item.</returns>
        public bool CanPaste(object source)
        {
            // Only signals can be pasted here; there is no limit on their number.
            return source is I2CSignalConfig;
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
            if (source is I2CSignalConfig)
            {
                I2CSignalConfig cfg = source as I2CSignalConfig;
                // This is checked before the insert so the pasted signal does not match itself.
                var nameChangeNeeded = this.Signals.Any(s => s.Name == cfg.Name);
                Utils.InsertIntoListAfterObject(this.Signals, cfg, pasteLocation);
                // The parent link must be in place before TryChangeName, which reads
                // Parent.Signals.
                cfg.Parent = this;
                if (nameChangeNeeded)
                {
                    // Any clash is resolved with a numbered default name, not with a name derived
                    // from the original.
                    cfg.TryChangeName(this.FindFreeSignalName(), true);
                }
            }
        }

        /// <inheritdoc />
        public override void DoPostImportCleanup(ConfigItem lastAddedItem)
        {
            // Each signal is re-linked first, because its duplicate check reads Parent.Signals.
            foreach (I2CSignalConfig signal in this.Signals)
            {
                signal.Parent = this;
                // Signals are checked in list order, so when two share a name the later one
                // receives the generated name.
                signal.TryChangeName(signal.Name, true);
            }
        }

        /// <inheritdoc />
        public override void RemoveItem(ConfigItem item)
        {
            if (item is I2CSignalConfig)
            {
                // Anything other than a signal is ignored; removing a signal that is not in the
                // list changes nothing.
                this.Signals.Remove(item as I2CSignalConfig);
            }
        }

        /// <summary>
        /// Adds a signal (untyped).
        /// </summary>
        /// <returns>The added signal declaration.</returns>
        public ConfigItem AddSignalUntyped()
        {
            return this.AddSignal();
        }
    }
}
