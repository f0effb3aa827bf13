namespace ZenraRo.SensorConfigurator.Source.Configuration.I2C
{
    using System;
    using System.Globalization;
    using System.Linq;
    using JaldaNex.Sensor.Interfaces;
    using Resources.Strings;
    using Source.Common;
    using Source.Common.CopyPaste;
    using Source.Configuration.Common;
    using Source.Configuration.Interfaces;

    /// <summary>
    /// Master node config.
    /// </summary>
    public class I2CMasterConfig : ConfigItem, INamedConfigItem, ISimulatableConfigItem, ISensorHolder, IPasteTarget
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="I2CMasterConfig"/> class.
        /// </summary>
        public I2CMasterConfig(I2CChannelConfig parent)
        {
            // Parent must not be null for TryChangeName, CanPaste, Paste and the slave-related
            // members, which all dereference it.
            this.Parent = parent;
            this.SimulationMode = SimulationModes.Simulated;
            this.Name = FixedStrings.DefaultMasterName;
        }

        /// <summary>
        /// Gets or sets the parent item.
        /// </summary>
        public I2CChannelConfig Parent { get; set; }

        /// <inheritdoc />
        public string Name { get; set; }

        /// <inheritdoc />
        public SimulationModes SimulationMode { get; set; }

        /// <summary>
        /// Tries to change the item's name.
        /// </summary>
        /// <param name="newName">The name that should be changed to.</param>
        /// <param name="allowFallback">
        /// Indicates whether it is allowed to rename it to an automatically generated name if the name could not be set.</param>
        /// <exception cref="ArgumentException">Thrown if the item could not be renamed.</exception>
        public void TryChangeName(string newName, bool allowFallback)
        {
            // check validity and duplicates
            var nameInvalid = !Utils.IsValidSysvarName(newName);
            // Only slave names count as duplicates; the master's own name is not compared here.
            var nameDuplicate = this.Parent.Slaves.Any(s => s.Name == newName);

            if (nameInvalid || nameDuplicate)
            {
                if (allowFallback)
                {
                    // The fallback name is only checked against the master's current name, not
                    // against slave names.
                    newName = this.Parent.FindFreeMasterName();
                }
                else
                {
                    // Without fallback the name is left unchanged and an exception is raised, with
                    // the duplicate message taking precedence over the invalid one.
                    throw new ArgumentException(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            nameDuplicate ? LocalizedStrings.NameChangeDuplicate : LocalizedStrings.NameChangeInvalid, 
                            newName));
                }
            }

            // do it
            this.Name = newName;
        }

        /// <summary>
        /// Adds a new slave and generates a frame configuration as a sub item.
        /// </summary>
        /// <returns>Item to be selected after adding.</returns>
        public ConfigItem AddSensorWithSubitems()
        {
            // Slaves belong to the channel, so the master forwards the request to it.
            return this.Parent.AddSensorWithSubitems();
        }

        /// <summary>
        /// Checks if a new slave can be added.
        /// </summary>
        /// <returns>True if another slave can be added.</returns>
        public bool CanAddSlave()
        {
            return this.Parent.CanAddSlave();
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Checks if the passed item can be pasted into this object.
        /// </summary>
        /// <param name="source">The item which should be inserted.</param>
        /// <returns>True if the object can be pasted into this item.</returns>
        public bool CanPaste(object source)
        {
            // The master holds no children of its own, so every paste decision is made by the
            // channel.
            return Parent.CanPaste(source);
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
            // The paste location is passed on unchanged.
            Parent.Paste(source, pasteLocation);
        }
    }
}
