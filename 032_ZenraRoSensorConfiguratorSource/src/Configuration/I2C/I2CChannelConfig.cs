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
    /// Represents the configuration of an I2C channel.
    /// </summary>
    public class I2CChannelConfig : SensorChannelBase, ICopyable, IPasteTarget, ISensorHolder
    {
        /// <summary>
        /// Maximum number of slaves allowed per channel.
        /// </summary>
        public const int MaxNumSensors = 5;


        /// <summary>
        /// Initializes a new instance of the <see cref="I2CChannelConfig"/> class.
        /// </summary>
        /// <param name="parent">Parent sensor.</param>
        public I2CChannelConfig(I2CConfig parent)
            : base(parent)
        {
            // The master is created before any slave so that slave name checks can compare against
            // Master.Name.
            this.Master = new I2CMasterConfig(this);
            // Starts empty; AddSlave is the only place here that appends a slave, and CanAddSlave
            // caps the count at MaxNumSensors.
            this.Slaves = new List<I2CSlaveConfig>();
            // Default rate in kBit/s, so 100 means 100 000 bit/s.
            this.BitRateKbps = 100;
        }


        /// <summary>
        /// Gets or sets the bit rate (kBit/s).
        /// </summary>
        /// <value>The bit rate (kBit/s).</value>
        public uint BitRateKbps { get; set; }

        /// <summary>
        /// Gets the master device configuration.
        /// </summary>
        public I2CMasterConfig Master { get; private set; }

        /// <summary>
        /// Gets the slave device configurations.
        /// </summary>
        public List<I2CSlaveConfig> Slaves { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the SimI2C should generate
        /// events about the low-level protocol which can be appended to a log file.
        /// </summary>
        public bool GenerateLowLevelEvents { get; set; }

        /// <summary>
        /// Gets or sets the voltage that corresponds to a high "1" signal level on the bus (in V).
        /// </summary>
        public double HighVoltage { get; set; }

        /// <summary>
        /// Gets or sets the voltage that corresponds to a low "0" signal level on the bus (in V).
        /// </summary>
        public double LowVoltage { get; set; }


        /// <summary>
        /// Adds a new slave and generates a frame configuration as a sub item.
        /// </summary>
        /// <returns>Item to be selected after adding.</returns>
        public ConfigItem AddSensorWithSubitems()
        {
            // Always creates subitems, so the returned slave already holds one frame with one
            // write byte and no read bytes.
            return this.AddSlave(true);
        }

        /// <summary>
        /// Checks if a new slave can be added.
        /// </summary>
        /// <returns>True if another slave can be added.</returns>
        public bool CanAddSlave()
        {
            // With MaxNumSensors = 5, this is true for 0 to 4 slaves and false from the fifth on.
            return this.Slaves.Count < MaxNumSensors;
        }

        /// <summary>
        /// Adds a a new slave.
        /// </summary>
        /// <param name="generateSubItems">Indicates whether frames configuration should be added.</param>
        /// <returns>The newly created slave.</returns>
        public I2CSlaveConfig AddSlave(bool generateSubItems)
        {
            // The slave constructor asks this channel for a free slave name, so it must run before
            // the slave is added to the list.
            I2CSlaveConfig s = new I2CSlaveConfig(this);
            // AddSlave does not check CanAddSlave itself; callers must check it first if the limit
            // is to hold.
            this.Slaves.Add(s);
            if (generateSubItems)
            {
                // One write byte and no read bytes, which matches the frame defaults.
                s.AddFrame(1, 0);
            }

            return s;
        }

        /// <inheritdoc />
        public override void DoPostImportCleanup(ConfigItem lastAddedItem)
        {
            // Imported objects may arrive without parent links, and TryChangeName below reads
            // Parent, so the link must be set first.
            this.Master.Parent = this;
            // Passing the current name with fallback replaces it only if it is invalid or clashes
            // with a slave name.
            this.Master.TryChangeName(this.Master.Name, true);

            foreach (I2CSlaveConfig slave in this.Slaves)
            {
                // Parent is set before the rename because the slave's duplicate check walks
                // Parent.Slaves and Parent.Master.
                slave.Parent = this;
                // Slaves are checked in list order, so when two share a name the later one
                // receives the generated name.
                slave.TryChangeName(slave.Name, true);
            }
        }

        /// <summary>
        /// Finds a master name which is not yet used in this channel.
        /// Note that it will not try to change existing names to match the default format.
        /// </summary>
        /// <returns>Free master name.</returns>
        public string FindFreeMasterName()
        {
            // The only existing name the master can clash with here is its own current name.
            return
                Utils.FindFreeItemName(
                    (suggestedName) => this.Master.Name != suggestedName, FixedStrings.DefaultNumberedMasterName);
        }

        /// <summary>
        /// Finds a slave name which is not yet used in this channel.
        /// Note that it will not try to change existing names to match the default format.
        /// </summary>
        /// <returns>Free slave name.</returns>
        public string FindFreeSlaveName()
        {
            // Only slave names are tested, so a generated slave name may still equal the master's
            // name.
            return
                Utils.FindFreeItemName(
                    (suggestedName) =>
                    this.Slaves.All(
                        (ch) => ch.Name != suggestedName),
                        FixedStrings.DefaultNumberedSlaveName);
        }

        /// <inheritdoc />
        public override void RemoveItem(ConfigItem item)
        {
            // A slave is removed directly; any other item is passed to every slave so that frames
            // and signals nested below are found.
            if (item is I2CSlaveConfig)
            {
                this.Slaves.Remove(item as I2CSlaveConfig);
            }
            else
            {
                foreach (I2CSlaveConfig slave in this.Slaves)
                {
                    slave.RemoveItem(item);
                }
            }
        }

        /// <summary>
        /// Checks if the passed item can be pasted into this object.
        /// </summary>
        /// <param name="source">The item which should be inserted.</param>
        /// <returns>True if the object can be pasted into this item.</returns>
        public bool CanPaste(object source)
        {
            I2CConfig parent = this.Parent as I2CConfig;
            // Slaves are accepted only while the channel has room; channels are accepted through
            // the parent node when one exists.
            return (source is I2CSlaveConfig && this.CanAddSlave()) || (parent != null && parent.CanPaste(source));
        }

        /// <summary>
        /// Checks if the object can be dropped.
        /// </summary>
        /// <param name="source">The item which should be inserted.</param>
        /// <returns>True if the object can be pasted into this item.</returns>
        public bool CanDrop(object source)
        {
            // Dropping follows exactly the same rules as pasting.
            return this.CanPaste(source);
        }

        /// <summary>
        /// Pastes the item into this one.
        /// </summary>
        /// <param name="source">The item which is being inserted.</param>
        /// <param name="pasteLocation">The item into which the source should be inserted.</param>
        public void Paste(object source, object pasteLocation)
        {
            // Paste a slave.
            if (source is I2CSlaveConfig)
            {
                I2CSlaveConfig cfg = source as I2CSlaveConfig;
                // Duplicates are checked before inserting, because afterwards the pasted slave
                // would always find itself in the list.
                var nameChangeNeeded = this.Slaves.Any(s => s.Name == cfg.Name);
                Utils.InsertIntoListAfterObject(this.Slaves, cfg, pasteLocation);
                // The parent link must be set before renaming, because TryChangeName reads
                // this.Parent.
                cfg.Parent = this;
                if (nameChangeNeeded)
                {
                    // FindFreeSlaveName runs after the insert, so it also avoids the pasted
                    // slave's own current name.
                    cfg.TryChangeName(this.FindFreeSlaveName(), true);
                }
            }
            else
            {
                // Give it to the parent.
                I2CConfig parent = this.Parent as I2CConfig;
                if (parent != null)
                {
                    parent.Paste(source, this);
                }
            }
        }

        /// <summary>
        /// Copies an object.
        /// </summary>
        /// <returns>The copy of the object.</returns>
        new public object Copy()
        {
            // A null parent keeps the constructor from needing a channel holder.
            I2CChannelConfig copy = new I2CChannelConfig(null);

            // Copy value types
            Utils.CopyProperties(this.GetType(), this, copy);
            // CopyProperties also copies the parent reference, so it is cleared to leave the copy
            // detached.
            copy.Parent = null;

            // Master
            copy.Master = new I2CMasterConfig(copy);
            // The copied properties include the master reference, so a fresh master is built first
            // and only its values are copied over.
            Utils.CopyProperties(copy.Master.GetType(), this.Master, copy.Master);
            // CopyProperties also copies the parent reference, so the master is re-pointed at the
            // copy.
            copy.Master.Parent = copy;

            // Slaves
            copy.Slaves = Utils.CopyList(this.Slaves);
            // CopyList copies the slaves, whose Parent still refers to the source channel until it
            // is reset here.
            foreach (I2CSlaveConfig slave in copy.Slaves)
            {
                slave.Parent = copy;
            }

            return copy;
        }
    }
}
