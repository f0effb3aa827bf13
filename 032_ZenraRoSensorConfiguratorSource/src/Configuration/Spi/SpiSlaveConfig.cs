using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Common.CopyPaste;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Interfaces;
using ZenraRo.SensorConfigurator.Resources.Strings;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Spi
{
    /// <summary>
    /// Configuration of an SPI slave: it owns up to MaxNumFrames frames plus the clock, chip-select
    /// and decoder settings.
    /// </summary>
    public class SpiSlaveConfig : ConfigItem, INamedConfigItem, ISimulatableConfigItem, ICopyable, IPasteTarget
    {
        #region Constants

        /// <summary>
        ///     The maximum number of frames per slave.
        /// </summary>
        private const UInt32 MaxNumFrames = 32;

        /// <summary>
        ///     The number of bits available for a decoder.
        /// </summary>
        public const int MaxNumBitsInDecoderMask = 7;

        #endregion

        #region Instance Data

        /// <summary>
        ///     Flag that specifies how the chip select is handled.
        ///     <see cref="SpiChipSelectModes" />
        /// </summary>
        public SpiChipSelectModes ChipSelectMode { get; set; }

        /// <summary>
        ///     The clock frequency of the SPI bus in Hz.
        /// </summary>
        public UInt32 ClockFrequencyHz { get; set; }

        /// <summary>
        ///     The clock phase.
        ///     Also see <see cref="SpiPhases" />
        /// </summary>
        public SpiPhases ClockPhase { get; set; }

        /// <summary>
        ///     The clock polarity.
        ///     Also see <see cref="SpiPolarities" />
        /// </summary>
        public SpiPolarities ClockPolarity { get; set; }

        /// <summary>
        ///     The length in bits of the decoder in the SPI device.
        /// </summary>
        public UInt32 DecoderLength { get; set; }

        /// <summary>
        ///     The bit mask of the decoder in the SPI device.
        /// </summary>
        public UInt32 DecoderMask { get; set; }

        /// <summary>
        ///     The decoder phase behavior of the SPI device.
        /// </summary>
        public SpiDecoderPhaseBehavior DecoderPhaseBehavior { get; set; }

        /// <summary>
        ///     Specifies the MISO data when the slave is idle.
        ///     Only valid when <see cref="DecoderPhaseBehavior" /> is 'fixed pattern'.
        /// </summary>
        public UInt32 DecoderPhaseMisoData { get; set; }

        /// <summary>
        ///     Lists all frames belonging to this slave.
        /// </summary>
        public List<SpiFrameConfig> Frames { get; private set; }

        /// <summary>
        ///     The operation mode: Simple or Extended.
        ///     <see cref="SpiOperationModes" />
        /// </summary>
        public SpiOperationModes OperationMode { get; set; }

        /// <summary>
        ///     The parent SPI channel.
        /// </summary>
        public SpiChannelConfig Parent { get; set; }

        /// <summary>
        ///     The delay in us until master chip select activation for this slave.
        /// </summary>
        public double WaitTimeAfterCsActiveUs { get; set; }

        /// <summary>
        ///     The delay in us after the last SPI bit transaction until the master chip select deactivation for this slave.
        /// </summary>
        public double WaitTimeBeforeCsInactiveUs { get; set; }

        /// <summary>
        ///     The name of the slave sensor.
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        ///     The simulation mode of this slave.
        /// </summary>
        public SimulationModes SimulationMode { get; set; }

        #endregion

        #region C'tor

        public SpiSlaveConfig(SpiChannelConfig parent)
        {
            Parent = parent;
            if (Parent != null)
            {
                Name = Parent.FindFreeSlaveName();
            }

            Frames = new List<SpiFrameConfig>();

            // Initialize default settings
            ClockFrequencyHz = 1000000;
            WaitTimeAfterCsActiveUs = 0;
            WaitTimeBeforeCsInactiveUs = 0;
            SimulationMode = SimulationModes.Simulated;
            OperationMode = SpiOperationModes.Simple;
            DecoderLength = MaxNumBitsInDecoderMask;
            // 0x7F sets the low 7 bits, which matches the default DecoderLength of 7.
            DecoderMask = 0x7F;
            DecoderPhaseBehavior = SpiDecoderPhaseBehavior.FixedPattern;
        }

        #endregion

        /// <summary>
        ///     Try changing the name to the new name
        /// </summary>
        /// <param name="newName"></param>
        /// <param name="allowFallback">
        ///     If true, change name to generated free name if something went wrong.
        ///     If false, Exception is thrown when something is wrong.
        /// </param>
        public void TryChangeName(string newName, Boolean allowFallback)
        {
            var bNameIsInvalid = !Utils.IsValidSysvarName(newName);
            // Slave names must also differ from the master's name, because both share one
            // namespace in the channel. Parent and Master must be set.
            var bNameExistsAlready = Parent.Slaves.Any(s => (s != this) && (s.Name == newName)) || (Parent.Master.Name == newName);
            if (bNameIsInvalid || bNameExistsAlready)
            {
                if (allowFallback)
                {
                    newName = Parent.FindFreeSlaveName();
                }
                else
                {
                    string message = String.Format(CultureInfo.InvariantCulture, bNameExistsAlready ? LocalizedStrings.NameChangeDuplicate : LocalizedStrings.NameChangeInvalid, newName);
                    throw new ArgumentException(message);
                }
            }

            //
            // Set new name
            //
            Name = newName;
        }

        /// <summary>
        ///     Adds a new frame to this slave.
        /// </summary>
        /// <returns>The added frame.</returns>
        public SpiFrameConfig AddFrame()
        {
            SpiFrameConfig impl = new SpiFrameConfig(this);
            this.Frames.Add(impl);
            return impl;
        }

        /// <summary>
        ///     Determines whether the max number of frames has been reached so no more frames may be added.
        /// </summary>
        /// <returns>True if a new frame may be added to this slave.</returns>
        public bool CanAddFrame()
        {
            // With 32 frames already present this returns false.
            return Frames.Count < MaxNumFrames;
        }

        /// <summary>
        ///     Finds a free name for a new frame.
        /// </summary>
        /// <returns>
        ///     A new name consisting of FixedStrings.DefaultNumberedFrameName and an index number that is currently not
        ///     used.
        /// </returns>
        public String FindFreeFrameName()
        {
            // Generates the default numbered frame name with the first index no frame is using.
            return Utils.FindFreeItemName((string suggestedName) => Frames.All(ch => ch.Name != suggestedName), FixedStrings.DefaultNumberedFrameName);
        }

        /// <summary>
        ///     Finds a free name for a new frame based on the original name (copy item only).
        /// </summary>
        /// <returns>
        ///     A new name consisting of the base original name and an index number that is currently not
        ///     used.
        /// </returns>
        public String FindFreeFrameNameCopied(String originalName)
        {
            return Utils.FindFreeNameCopied(originalName, Frames.Select(item => item.Name).ToList());
        }

        /// <summary>
        ///     Removes the configuration item from this item.
        /// </summary>
        /// <param name="item">An object that could be a child of this configuration item.</param>
        public override void RemoveItem(ConfigItem item)
        {
            if (item is SpiFrameConfig)
            {
                Frames.Remove(item as SpiFrameConfig);
            }

            // Signals are nested two levels deep, so the removal is sent on to every frame.
            if (item is SpiSignalConfig)
            {
                foreach (SpiFrameConfig fr in Frames)
                {
                    fr.RemoveItem(item);
                }
            }
        }

        public override String ToString()
        {
            return Name;
        }

        /// <summary>
        ///     Checkes wheter the given source can be pasted (or dragged) into this item.
        /// </summary>
        /// <param name="source">The source item being pasted or dragged.</param>
        /// <returns>True if paste (or drag) is permitted.</returns>
        public Boolean CanPaste(object source)
        {
            bool allowedAtParentLevel = Parent.CanPaste(source);
            // Frames can always be pasted into a slave, in addition to whatever the channel
            // accepts.
            bool allowedAsFrameYes = source is SpiFrameConfig;
            return allowedAtParentLevel || allowedAsFrameYes;
        }

        /// <summary>
        ///     Checkes wheter the given source can be dropped in this item.
        /// </summary>
        /// <param name="source">The source item being dragged.</param>
        /// <returns>True if drop is permitted.</returns>
        public Boolean CanDrop(object source)
        {
            if (CanPaste(source))
            {
                return true;
            }

            // Dragging a slave is allowed only within the same channel, which allows reordering;
            // such a slave is not pasteable otherwise.
            if ((source is SpiSlaveConfig) && (source as SpiSlaveConfig).Parent == Parent)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Performs the actual paste (or drag) operation.
        /// </summary>
        /// <param name="source">The object to paste.</param>
        /// <param name="pasteLocation">The location to paste the item.</param>
        public void Paste(object source, object pasteLocation)
        {
            if (source is SpiFrameConfig)
            {
                SpiFrameConfig cfg = source as SpiFrameConfig;
                // The duplicate check runs before insertion, because once inserted the frame would
                // match itself.
                var bNameIsInvalid_NotUsedForCopy = Frames.Any(s => s.Name == cfg.Name);

                Utils.InsertIntoListAfterObject(Frames, cfg, pasteLocation);
                // The parent is set before renaming, because TryChangeName checks Parent.Frames.
                cfg.Parent = this;

                if (bNameIsInvalid_NotUsedForCopy)
                {
                    // On a clash the frame gets a derived copy name with fallback enabled, so the
                    // paste never throws here.
                    cfg.TryChangeName(FindFreeFrameNameCopied(cfg.Name), true);
                }
            }
            else
            {
                Parent.Paste(source, this);
            }
        }

        /// <summary>
        ///     Creates a copy of this instance.
        /// </summary>
        /// <returns>A new, unique SpiSlaveConfig instance.</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1126:PrefixCallsCorrectly", Justification = "Already got a this in Utils.Copy().")]
        public object Copy()
        {
            // A null parent skips the free-name lookup; the property copy supplies the name.
            SpiSlaveConfig result = new SpiSlaveConfig(null);
            Utils.CopyProperties(GetType(), this, result);

            result.Parent = null;

            // The above copy is not that intelligent, it will also copy list member references.
            // So it needs manual repair...
            result.Frames = Utils.CopyList<SpiFrameConfig>(this.Frames);
            foreach (SpiFrameConfig cfg in result.Frames)
            {
                cfg.Parent = result;
            }

            return result;
        }
    }
}
