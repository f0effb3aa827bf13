using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Common.CopyPaste;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Interfaces;
using ZenraRo.SensorConfigurator.Resources.Strings;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Spi
{
    /// <summary>
    ///     Configuration of an SPI frame.
    /// </summary>
    public class SpiFrameConfig : ConfigItem, INamedConfigItem, ICopyable, IPasteTarget
    {
        #region Instance Data

        /// <summary>
        ///     Length of this frame in bits.
        /// </summary>
        public UInt32 LengthBits { get; set; }

        /// <summary>
        ///     The decoder value the mapped to this frame. If the decoder gets this value, it will send this frame to the slave.
        /// </summary>
        public UInt32 MappedDecoderValue { get; set; }

        /// <summary>
        ///     The bit securely placed members of the MISO direction of this frame.
        /// </summary>
        public SpiSignalHolderConfig MisoFrameMembers { get; private set; }

        /// <summary>
        ///     The bit securely placed members of the MOSI direction of this frame.
        /// </summary>
        public SpiSignalHolderConfig MosiFrameMembers { get; private set; }

        /// <summary>
        ///     The parent SPI slave.
        /// </summary>
        public SpiSlaveConfig Parent { get; set; }

        /// <summary>
        ///     The name of this frame in the simulation.
        /// </summary>
        public String Name { get; set; }

        #endregion

        #region C'tor

        /// <summary>
        /// The name is left null when there is no parent; Copy fills it from the source afterwards.
        /// </summary>
        public SpiFrameConfig(SpiSlaveConfig parent)
        {
            Parent = parent;

            if (Parent != null)
            {
                Name = Parent.FindFreeFrameName();
            }

            // Each frame owns two separate signal holders, one per direction, and both point back
            // to this frame.
            MisoFrameMembers = new SpiSignalHolderConfig(this);
            MosiFrameMembers = new SpiSignalHolderConfig(this);

            //
            // Initialize default values
            //
            LengthBits = 16;
        }

        #endregion

        #region Interface Overrides

        /// <summary>
        ///     Try changing the name of this frame to the new name
        /// </summary>
        /// <param name="newName"></param>
        /// <param name="allowFallback">
        ///     If true, change name to generated free name if something went wrong.
        ///     If false, Exception is thrown when something is wrong.
        /// </param>
        public void TryChangeName(string newName, Boolean allowFallback)
        {
            var bNameIsInvalid = !Utils.IsValidSysvarName(newName);
            // Uniqueness is checked only among frames of the same slave; this frame is excluded so
            // its own name stays valid.
            var bNameIsUsed = Parent.Frames.Any(s => (s != this) && (s.Name == newName));
            if (bNameIsInvalid || bNameIsUsed)
            {
                if (allowFallback)
                {
                    newName = Parent.FindFreeFrameName();
                }
                else
                {
                    string message = String.Format(CultureInfo.InvariantCulture, bNameIsUsed ? LocalizedStrings.NameChangeDuplicate : LocalizedStrings.NameChangeInvalid, newName);
                    throw new ArgumentException(message);
                }
            }

            //
            // Set new name
            //
            Name = newName;
        }

        /// <summary>
        ///     Removes the configuration item from this item.
        /// </summary>
        /// <param name="item">An object that could be a child of this configuration item.</param>
        public override void RemoveItem(ConfigItem item)
        {
            // The same signal is removed from both holders because the frame does not track which
            // direction holds it; removing from the other one is expected to do nothing.
            if (item is SpiSignalConfig)
            {
                this.MisoFrameMembers.RemoveItem(item as SpiSignalConfig);
                this.MosiFrameMembers.RemoveItem(item as SpiSignalConfig);
            }
        }

        public override String ToString()
        {
            return Name;
        }

        /// <summary>
        ///     Creates a copy of this instance.
        /// </summary>
        /// <returns>A new, unique SpiFrameConfig instance.</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1126:PrefixCallsCorrectly", Justification = "Already got a this in Utils.Copy().")]
        public object Copy()
        {
            // Copy makes a deep copy: new holders are made and the signal lists are rebuilt, so no
            // signal is shared with the source.
            SpiFrameConfig result = new SpiFrameConfig(null);
            Utils.CopyProperties(GetType(), this, result);

            result.Parent = null;

            // The above copy is not that intelligent, it will also copy list member references.
            // So it needs manual repair...
            result.MisoFrameMembers = new SpiSignalHolderConfig(result);
            // Each signal list is copied through CopyList, and the loop below then points every
            // copied signal at its new holder. Without that loop the copies would still report the
            // source's holder as their parent.
            result.MisoFrameMembers.Signals = Utils.CopyList<SpiSignalConfig>(this.MisoFrameMembers.Signals);
            foreach (SpiSignalConfig cfg in result.MisoFrameMembers.Signals)
            {
                cfg.Parent = result.MisoFrameMembers;
            }

            // The MOSI side is repaired in the same way as MISO.
            result.MosiFrameMembers = new SpiSignalHolderConfig(result);
            result.MosiFrameMembers.Signals = Utils.CopyList<SpiSignalConfig>(this.MosiFrameMembers.Signals);
            foreach (SpiSignalConfig cfg in result.MosiFrameMembers.Signals)
            {
                cfg.Parent = result.MosiFrameMembers;
            }

            return result;
        }

        /// <summary>
        ///     Checkes wheter the given source can be pasted (or dragged) into this item.
        /// </summary>
        /// <param name="source">The source item being pasted or dragged.</param>
        /// <returns>True if paste (or drag) is permitted.</returns>
        public Boolean CanPaste(object source)
        {
            return Parent.CanPaste(source);
        }

        /// <summary>
        ///     Checkes wheter the given source can be dropped in this item.
        /// </summary>
        /// <param name="source">The source item being dragged.</param>
        /// <returns>True if drop is permitted.</returns>
        public Boolean CanDrop(object source)
        {
            return CanPaste(source);
        }

        /// <summary>
        ///     Performs the actual paste (or drag) operation.
        /// </summary>
        /// <param name="source">The object to paste.</param>
        /// <param name="pasteLocation">The location to paste the item.</param>
        public void Paste(object source, object pasteLocation)
        {
            // A frame passes itself as the location, so pasted frames are inserted right after it.
            Parent.Paste(source, this);
        }

        #endregion
    }
}
