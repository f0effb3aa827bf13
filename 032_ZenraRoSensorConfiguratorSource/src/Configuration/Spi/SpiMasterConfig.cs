using System;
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
    ///     Configuration of an SPI Master sensor.
    /// </summary>
    public class SpiMasterConfig : ConfigItem, INamedConfigItem, ISimulatableConfigItem, ISensorHolder, IPasteTarget
    {
        #region Instance Data

        /// <summary>
        ///     The clock polarity which is used by the master from framing start until framing end
        /// </summary>
        public SpiPolarities IdleClockPolarity { get; set; }

        /// <summary>
        ///     Parent SPI channel.
        /// </summary>
        public SpiChannelConfig Parent { get; set; }

        /// <summary>
        ///     The name of the sensor.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     The simulation mode of the sensor.
        /// </summary>
        public SimulationModes SimulationMode { get; set; }

        #endregion

        #region C'tor

        /// <summary>
        /// The master keeps the default mode value and a fixed default name; it does not ask the
        /// channel for a free name.
        /// </summary>
        public SpiMasterConfig(SpiChannelConfig parent)
        {
            Parent = parent;
            SimulationMode = default(SimulationModes);

            Name = FixedStrings.DefaultMasterName;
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
        public void TryChangeName(String newName, Boolean allowFallback)
        {
            var bNameIsInvalid = !Utils.IsValidSysvarName(newName);
            // Only slave names are checked, so a master can keep its own current name. Other
            // masters are not compared.
            var bNameIsUsed = Parent.Slaves.Any(s => s.Name == newName);
            if (bNameIsInvalid || bNameIsUsed)
            {
                if (allowFallback)
                {
                    // The fallback name comes from the channel, which owns the namespace shared by
                    // master and slaves.
                    newName = Parent.FindFreeMasterName();
                }
                else
                {
                    string message = String.Format(CultureInfo.InvariantCulture, bNameIsUsed ? LocalizedStrings.NameChangeDuplicate : LocalizedStrings.NameChangeInvalid, newName);
                    throw new ArgumentException(message);
                }
            }

            Name = newName;
        }

        /// <summary>
        /// Sensor creation is delegated to the channel, so adding from the master node adds to the
        /// same channel.
        /// </summary>
        public ConfigItem AddSensorWithSubitems()
        {
            return Parent.AddSensorWithSubitems();
        }

        public Boolean CanAddSlave()
        {
            return Parent.CanAddSlave();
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
            // Unlike the other items, the caller's paste location is passed on unchanged instead
            // of this item.
            Parent.Paste(source, pasteLocation);
        }
    }
}
