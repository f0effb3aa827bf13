namespace ZenraRo.SensorConfigurator.Source.Configuration.I2C
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using JaldaNex.Sensor.Interfaces;
    using Resources.Strings;
    using Source.Common;
    using Source.Common.CopyPaste;
    using Source.Configuration.Common;
    using Source.Configuration.Interfaces;

    /// <summary>
    /// Represents a slave node.
    /// </summary>
    public class I2CSlaveConfig : ConfigItem, INamedConfigItem, ISimulatableConfigItem, ICopyable, IPasteTarget
    {
        /// <summary>
        /// Maximum number of bits allowed in packet decoder mask.
        /// </summary>
        public const int MaxNumBitsInDecoderMask = 7;

        /// <summary>
        /// Maximum number of frames allowed per slave.
        /// </summary>
        private const uint MaxNumFrames = 32;

        /// <summary>
        /// Initializes a new instance of the <see cref="I2CSlaveConfig"/> class.
        /// </summary>
        public I2CSlaveConfig(I2CChannelConfig parent)
        {
            // A null parent is allowed so that Copy can build a detached instance; such a slave
            // keeps a null name until it is assigned.
            this.Parent = parent;
            if (this.Parent != null)
            {
                // The parent is asked for a free name before the slave is added to its list.
                this.Name = this.Parent.FindFreeSlaveName();
            }

            this.Frames = new List<I2CFrameConfig>();
            this.SimulationMode = SimulationModes.AlwaysResponding;
            // Default address, also given in hexadecimal as 0x10.
            this.Address = 0x10;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this slave should respond to
        /// the General Call address (0x00).
        /// </summary>
        public bool AckGeneralCall { get; set; }

        /// <summary>
        /// Gets or sets the address that the slave listens on.
        /// </summary>
        public uint Address { get; set; }

        /// <summary>
        /// Gets the configurations of all the frames.
        /// </summary>
        public List<I2CFrameConfig> Frames { get; private set; }

        /// <summary>
        /// Gets or sets a value that indicates whether the addresses are treated as 7 bit or 10 bit addresses.
        /// </summary>
        public I2CAddressModes AddressMode { get; set; }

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
        /// <param name="allowFallback">Indicates whether it is allowed to rename it to an automatically generated name if the name could not be set.</param>
        /// <exception cref="ArgumentException">Thrown if the item could not be renamed.</exception>
        public void TryChangeName(string newName, bool allowFallback)
        {
            // Check validity and duplicates.
            var nameInvalid = !Utils.IsValidSysvarName(newName);
            // A slave may not take the master's name, even though the master's own check ignores
            // slave names.
            var nameDuplicate = this.Parent.Slaves.Any(s => s != this && s.Name == newName)
                                || this.Parent.Master.Name == newName;

            if (nameInvalid || nameDuplicate)
            {
                if (allowFallback)
                {
                    // If the only clash is with the master, the fallback name may still equal the
                    // master's name, since the free-name search checks only slaves.
                    newName = this.Parent.FindFreeSlaveName();
                }
                else
                {
                    throw new ArgumentException(string.Format(
                        CultureInfo.InvariantCulture,
                        nameDuplicate ? LocalizedStrings.NameChangeDuplicate : LocalizedStrings.NameChangeInvalid,
                        newName));
                }
            }

            // Actually do it.
            this.Name = newName;
        }

        /// <summary>
        /// Adds a new frame.
        /// </summary>
        /// <param name="numWriteBytes">Number of write bytes.</param>
        /// <param name="numReadbytes">Number of read bytes.</param>
        /// <returns>The newly created frame config.</returns>
        public I2CFrameConfig AddFrame(int numWriteBytes, int numReadbytes)
        {
            // The frame constructor asks this slave for a free frame name, so it must run before
            // the frame is added.
            var frame = new I2CFrameConfig(this);
            // A negative count becomes a very large unsigned value, so callers must pass values of
            // zero or more.
            frame.NumWriteBytes = (uint)numWriteBytes;
            frame.NumReadBytes = (uint)numReadbytes;

            // The MaxNumFrames limit is not enforced here; callers must check CanAddFrame first.
            this.Frames.Add(frame);
            return frame;
        }

        /// <summary>
        /// Determines whether a frame may be added.
        /// </summary>
        /// <returns>True if a frame may be added.</returns>
        public bool CanAddFrame()
        {
            // With MaxNumFrames = 32, a frame can be added while 0 to 31 frames exist.
            return this.Frames.Count < MaxNumFrames;
        }

        /// <summary>
        /// Finds a frame name which is not yet used in this slave.
        /// Note that it will not try to change existing names to match the default format.
        /// </summary>
        /// <returns>Free frame name.</returns>
        public string FindFreeFrameName()
        {
            return
                Utils.FindFreeItemName(
                    (suggestedName) =>
                    this.Frames.All(
                        (ch) => ch.Name != suggestedName),
                        FixedStrings.DefaultNumberedFrameName);
        }

        /// <summary>
        /// Finds a frame name which is not yet used in this slave.
        /// Note that it will not try to change existing names to match the default format.
        /// </summary>
        /// <param name="originalName">Original name which should be taken as base for new name.</param>
        /// <returns>Free frame name.</returns>
        public string FindFreeFrameNameCopied(string originalName)
        {
            // Builds a name from the original name, checked against every frame name in this
            // slave.
            return
                Utils.FindFreeNameCopied(originalName, this.Frames.Select(item => item.Name).ToList());
        }

        /// <inheritdoc />
        public override void RemoveItem(ConfigItem item)
        {
            // These are two separate checks, but only signals are forwarded down, because a frame
            // cannot be nested inside another frame.
            if (item is I2CFrameConfig)
            {
                this.Frames.Remove(item as I2CFrameConfig);
            }

            if (item is I2CSignalConfig)
            {
                foreach (I2CFrameConfig frame in this.Frames)
                {
                    frame.RemoveItem(item);
                }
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
            I2CSlaveConfig copy = new I2CSlaveConfig(null);

            // Copy value types
            Utils.CopyProperties(this.GetType(), this, copy);
            // CopyProperties also copies the parent reference, so it is cleared to leave the copy
            // detached.
            copy.Parent = null;

            // Prepare frames
            copy.Frames = Utils.CopyList(this.Frames);
            foreach (I2CFrameConfig frame in copy.Frames)
            {
                frame.Parent = copy;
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
            // Parent must not be null here, so a detached copy cannot be asked this.
            var parentCanPaste = Parent.CanPaste(source);
            var sourceIsFrame = source is I2CFrameConfig;
            // This is true when the source is a frame, or when the channel accepts the source.
            return !parentCanPaste && !sourceIsFrame ? false : true;
        }

        /// <summary>
        /// Checks if the object can be dropped.
        /// </summary>
        /// <param name="source">The item which should be inserted.</param>
        /// <returns>True if the object can be pasted into this item.</returns>
        public bool CanDrop(object source)
        {
            // A slave is accepted for dropping even when the channel is full, as long as it comes
            // from the same channel, which allows reordering.
            if (this.CanPaste(source))
            {
                return true;
            }

            // Allow reordering slaves within the same channel.
            return (source is I2CSlaveConfig && (source as I2CSlaveConfig).Parent == this.Parent);
        }

        /// <summary>
        /// Pastes the item into this one.
        /// </summary>
        /// <param name="source">The item which is being inserted.</param>
        /// <param name="pasteLocation">The item into which the source should be inserted.</param>
        public void Paste(object source, object pasteLocation)
        {
            // Paste frame.
            if (source is I2CFrameConfig)
            {
                I2CFrameConfig cfg = source as I2CFrameConfig;
                // Checked before inserting, so the pasted frame does not match itself.
                var nameChangeNeeded = this.Frames.Any(s => s.Name == cfg.Name);
                Utils.InsertIntoListAfterObject(this.Frames, cfg, pasteLocation);
                // The parent link must be set before TryChangeName, which reads Parent.Frames.
                cfg.Parent = this;
                if (nameChangeNeeded)
                {
                    // If the name clashes, the new name is derived from the pasted frame's
                    // original name.
                    cfg.TryChangeName(this.FindFreeFrameNameCopied(cfg.Name), true);
                }
            }
            else
            {
                // Give it to the parent.
                this.Parent.Paste(source, this);
            }
        }
    }
}
