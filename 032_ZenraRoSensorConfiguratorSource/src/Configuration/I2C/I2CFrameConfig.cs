namespace ZenraRo.SensorConfigurator.Source.Configuration.I2C
{
    using System.Globalization;
    using System.Linq;
    using Source.Common;
    using Source.Common.CopyPaste;
    using Source.Configuration.Common;
    using Source.Configuration.Interfaces;

    /// <summary>
    /// Describes a packet for this protocol.
    /// </summary>
    public class I2CFrameConfig : ConfigItem, INamedConfigItem, ICopyable, IPasteTarget
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="I2CFrameConfig"/> class.
        /// </summary>
        public I2CFrameConfig(I2CSlaveConfig parent)
        {
            // A null parent is allowed for Copy; the name then stays unset.
            this.Parent = parent;
            if (this.Parent != null)
            {
                this.Name = this.Parent.FindFreeFrameName();
            }

            // Two separate holders are created so that read and write signals have independent
            // name sets.
            this.ReadFrameMembers = new I2CSignalHolderConfig(this);
            this.WriteFrameMembers = new I2CSignalHolderConfig(this);

            // Defaults to one write byte and no read bytes, the same values AddSlave uses.
            this.NumWriteBytes = 1;
            this.NumReadBytes = 0;
        }

        /// <summary>
        /// Gets or sets the number of bytes to be written by the master.
        /// </summary>
        public uint NumWriteBytes { get; set; }

        /// <summary>
        /// Gets or sets the number of bytes to be read by the master.
        /// </summary>
        public uint NumReadBytes { get; set; }

        /// <summary>
        /// Gets or sets the parent item.
        /// </summary>
        public I2CSlaveConfig Parent { get; set; }

        /// <summary>
        /// Gets the signals of the bytes read by the master.
        /// </summary>
        public I2CSignalHolderConfig ReadFrameMembers { get; private set; }

        /// <summary>
        /// Gets the signals of the bytes written by the master.
        /// </summary>
        public I2CSignalHolderConfig WriteFrameMembers { get; private set; }

        /// <inheritdoc />
        public string Name { get; set; }

        /// <summary>
        /// Tries to change the item's name.
        /// </summary>
        /// <param name="newName">The name that should be changed to.</param>
        /// <param name="allowFallback">
        /// Indicates whether it is allowed to rename it to an automatically generated name if the name could not be set.</param>
        /// <exception cref="System.ArgumentException">Thrown if the item could not be renamed.</exception>
        public void TryChangeName(string newName, bool allowFallback)
        {
            // check validity and duplicates
            var nameInvalid = !Utils.IsValidSysvarName(newName);
            // Only sibling frames within the same slave are compared.
            var nameDuplicate = this.Parent.Frames.Any(s => s != this && s.Name == newName);

            if (nameInvalid || nameDuplicate)
            {
                if (allowFallback)
                {
                    newName = this.Parent.FindFreeFrameName();
                }
                else
                {
                    throw new System.ArgumentException(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            nameDuplicate ? Resources.Strings.LocalizedStrings.NameChangeDuplicate : Resources.Strings.LocalizedStrings.NameChangeInvalid,
                            newName));
                }
            }

            // Actually do it.
            this.Name = newName;
        }

        /// <summary>
        /// Removes a child item.
        /// </summary>
        /// <param name="item">Item to be removed.</param>
        public override void RemoveItem(ConfigItem item)
        {
            if (item is I2CSignalConfig)
            {
                // The signal is removed from both holders, because the caller does not say which
                // one contains it.
                this.ReadFrameMembers.RemoveItem(item as I2CSignalConfig);
                this.WriteFrameMembers.RemoveItem(item as I2CSignalConfig);
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Copies an object.
        /// </summary>
        /// <returns>The copy of the object.</returns>
        new public object Copy()
        {
            // A null parent means no name search runs during construction.
            I2CFrameConfig copy = new I2CFrameConfig(null);

            // Copy value types
            Utils.CopyProperties(this.GetType(), this, copy);
            // CopyProperties also copied the parent reference, so it is cleared to leave the copy
            // detached.
            copy.Parent = null;

            // Prepare member structures
            copy.ReadFrameMembers = new I2CSignalHolderConfig(copy);
            // The holders copied by CopyProperties are replaced, and each copied signal list is
            // re-pointed at its new holder.
            copy.ReadFrameMembers.Signals = Utils.CopyList(this.ReadFrameMembers.Signals);
            foreach (I2CSignalConfig element in copy.ReadFrameMembers.Signals)
            {
                element.Parent = copy.ReadFrameMembers;
            }

            copy.WriteFrameMembers = new I2CSignalHolderConfig(copy);
            copy.WriteFrameMembers.Signals = Utils.CopyList(this.WriteFrameMembers.Signals);
            foreach (I2CSignalConfig element in copy.WriteFrameMembers.Signals)
            {
                element.Parent = copy.WriteFrameMembers;
            }

            return copy;
        }

        /// <summary>
        /// Checks if the passed item can be pasted into this object.
        /// </summary>
        /// <param name="source">The item which should be inserted.</param>
        /// <returns>True if the object can be pasted into this item.</returns>
        public bool CanPaste(object source)
        {
            // A frame holds no children of its own; paste rules come from the slave.
            return this.Parent.CanPaste(source);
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
            // The frame itself is passed as the paste location, so pasted items are inserted after
            // this frame.
            this.Parent.Paste(source, this);
        }
    }
}
