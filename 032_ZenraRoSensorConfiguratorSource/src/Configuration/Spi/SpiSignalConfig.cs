using System;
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
    ///     Configuration of an SPI signal.
    /// </summary>
    public class SpiSignalConfig : ConfigItem, INamedConfigItem, ICopyable, IPasteTarget
    {
        #region Instance Data

        /// <summary>
        ///     The bit order flag of this signal.
        /// </summary>
        public BitOrders BitOrder { get; set; }

        /// <summary>
        ///     The initial value of this signal.
        /// </summary>
        public Double InitialValue { get; set; }

        /// <summary>
        ///     Flag that specifies whether this signal is constant (not simulatable).
        /// </summary>
        public Boolean IsConstant { get; set; }

        /// <summary>
        ///     Flag that specifies, whether this signal is considered to be a signed value.
        /// </summary>
        public bool IsSigned { get; set; }

        /// <summary>
        ///     The length of this signal in bits.
        /// </summary>
        public UInt32 LengthBits { get; set; }

        /// <summary>
        ///     The offset of this signal within the frame, in bits.
        /// </summary>
        public UInt32 OffsetBits { get; set; }

        /// <summary>
        ///     The parent SPI signal holder.
        /// </summary>
        public SpiSignalHolderConfig Parent { get; set; }

        /// <summary>
        ///     Scaling information of this signal.
        /// </summary>
        public IScalingConfig Scaling { get; set; }

        /// <summary>
        ///     The name of this signal in the simulation.
        /// </summary>
        public String Name { get; set; }

        #endregion

        #region C'tor

        /// <summary>
        /// Every new signal gets Scaling set to a fresh ScalingConfig, so it is never null after
        /// construction, and Copy can read it without a check.
        /// </summary>
        public SpiSignalConfig(SpiSignalHolderConfig parent)
        {
            Parent = parent;
            Scaling = new ScalingConfig();

            // Parent may be null, as Copy does, so the free-name lookup only runs when a holder
            // exists.
            if (Parent != null)
            {
                Name = Parent.FindFreeSignalName();
            }

            // This runs after the parent branch, so every new signal ends up named "Signal" even
            // when a free name was found above.
            Name = "Signal";

            //
            // Initialize default values
            //
            LengthBits = 8;
            OffsetBits = 0;
            IsConstant = false;
            InitialValue = 0;
			
            // The defaults make an 8-bit, unsigned, non-constant signal at bit 0 with an initial
            // value of 0.
            BitOrder = BitOrders.Msb0;
        }

        #endregion

        #region Interface Overrides

        /// <summary>
        ///     Try changing the name of this signal to the new name
        /// </summary>
        /// <param name="newName"></param>
        /// <param name="allowFallback">
        ///     If true, change name to generated free name if something went wrong.
        ///     If false, Exception is thrown when something is wrong.
        /// </param>
        public void TryChangeName(string newName, Boolean allowFallback)
        {
            // The name must pass the sysvar naming rule and be unique among the sibling signals;
            // the check skips this item, so keeping the current name counts as free.
            var bNameIsInvalid = !Utils.IsValidSysvarName(newName);
            // Parent is dereferenced without a check, so this throws on a detached signal such as
            // a fresh copy.
            var bNameIsUsed = Parent.Signals.Any(sig => (sig != this) && (sig.Name == newName));
            if (bNameIsInvalid || bNameIsUsed)
            {
                if (allowFallback)
                {
                    newName = Parent.FindFreeSignalName();
                }
                else
                {
                    // Invariant culture keeps the formatting stable; the duplicate message wins
                    // when a name is both invalid and taken.
                    string message = String.Format(CultureInfo.InvariantCulture, bNameIsUsed ? LocalizedStrings.NameChangeDuplicate : LocalizedStrings.NameChangeInvalid, newName);
                    throw new ArgumentException(message);
                }
            }

            //
            // Set new name
            //
            Name = newName;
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
            // Signals decide nothing on their own; the holder's rule applies.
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
            // The signal passes itself as the location, so a pasted item lands after this signal
            // rather than at the caller's location.
            Parent.Paste(source, this);
        }

        /// <summary>
        ///     Creates a copy of this instance.
        /// </summary>
        /// <returns>A new, unique SpiSignalConfig instance.</returns>
        public object Copy()
        {
            // Passing null skips the free-name lookup; the name is then overwritten by the
            // property copy.
            SpiSignalConfig result = new SpiSignalConfig(null);
            Utils.CopyProperties(GetType(), this, result);

            // The copy starts detached and is attached only when pasted.
            result.Parent = null;

            // The above copy is not that intelligent, it will also copy list member references.
            // So it needs manual repair...
            result.Scaling = new ScalingConfig();
            // A new ScalingConfig is made and filled so the copy does not share scaling with the
            // source; editing one must not change the other.
            Utils.CopyProperties(Scaling.GetType(), Scaling, result.Scaling);

            return result;
        }

        #endregion
    }
}
