namespace ZenraRo.SensorConfigurator.Source.Configuration.I2C
{
    using System.Globalization;
    using System.Linq;
    using JaldaNex.Sensor.Interfaces;
    using Source.Common;
    using Source.Common.CopyPaste;
    using Source.Configuration.Common;
    using Source.Configuration.Interfaces;

    /// <summary>
    /// Represents a signals within a packet.
    /// </summary>
    public class I2CSignalConfig : ConfigItem, INamedConfigItem, ICopyable, IPasteTarget
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="I2CSignalConfig"/> class.
        /// </summary>
        public I2CSignalConfig(I2CSignalHolderConfig parent)
        {
            // Scaling is created before anything else, so it is never null for a new signal.
            this.Parent = parent;
            this.Scaling = new ScalingConfig();

            if (this.Parent != null)
            {
                // The free name found here is always overwritten by the fixed name set on the next
                // line.
                this.Name = this.Parent.FindFreeSignalName();
            }

            // Every new signal starts with this fixed name; AddSignal replaces it with a free name
            // afterwards.
            this.Name = "Signal";
            this.LengthBits = 8;
            // The offset is zero by default; AddSignal sets it after the last existing signal.
            this.OffsetBits = 0;
            this.IsConstant = false;
            this.InitialValue = 0;
            this.BitOrder = BitOrders.Msb0;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the bit ordering is
        /// Intel (LSB0) or Motorola (MSB0)
        /// </summary>
        public BitOrders BitOrder { get; set; }

        /// <summary>
        /// Gets or sets the initial value of the signal.
        /// </summary>
        public double InitialValue { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the signal is a constant.
        /// </summary>
        public bool IsConstant { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the value range for this signal is signed.
        /// </summary>
        public bool IsSigned { get; set; }

        /// <summary>
        /// Gets or sets the length in bits of the signal.
        /// </summary>
        public uint LengthBits { get; set; }

        /// <summary>
        /// Gets or sets the offset where the signal starts in bits.
        /// </summary>
        public uint OffsetBits { get; set; }

        /// <summary>
        /// Gets or sets the parent frame.
        /// </summary>
        public I2CSignalHolderConfig Parent { get; set; }

        /// <summary>
        /// Gets or sets the scaling parameters for the signal.
        /// </summary>
        public IScalingConfig Scaling { get; set; }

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
            // Only signals in the same holder are compared, so read and write signals may share
            // names.
            var nameDuplicate = this.Parent.Signals.Any(sig => sig != this && sig.Name == newName);

            if (nameInvalid || nameDuplicate)
            {
                if (allowFallback)
                {
                    // The fallback name comes from the holder's default numbered signal name.
                    newName = this.Parent.FindFreeSignalName();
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
            // A signal holds no children; paste rules come from its holder.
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
            // The signal itself is the paste location, so pasted signals are inserted after it.
            this.Parent.Paste(source, this);
        }

        /// <summary>
        /// Copies an object.
        /// </summary>
        /// <returns>The copy of the object.</returns>
        new public object Copy()
        {
            // A null parent means the constructor leaves the fixed default name, which
            // CopyProperties then overwrites.
            I2CSignalConfig copy = new I2CSignalConfig(null);
            Utils.CopyProperties(this.GetType(), this, copy);

            // CopyProperties also copied the parent reference, so it is cleared to leave the copy
            // detached.
            copy.Parent = null;

            // A new scaling object is created so the copy does not share scaling with the source
            // signal.
            copy.Scaling = new ScalingConfig();
            Utils.CopyProperties(this.Scaling.GetType(), this.Scaling, copy.Scaling);

            return copy;
        }
    }
}
