using System;
using System.Linq;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Common.CopyPaste;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Uart;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Uart
{
    /// <summary>
    ///     Configuration of UART sensors.
    /// </summary>
    public class UartConfig : SensorChannelHolderBase, IPasteTarget
    {
        #region C'tor

        public UartConfig(SensorConfig parent)
            : base(parent)
        {
        }
        #endregion

        #region Interface Overrides

        /// <summary>
        ///     [Used in import only for now]
        ///     Catches special characteristics of the item type, that can't be indicated by a simple marker/base class.
        /// </summary>
        public override SensorTypes SensorType
        {
            get { return SensorTypes.UART; }
        }

        /// <summary>
        ///     Adds a new channel to this sensor configuration.
        /// </summary>
        /// <returns>The newly created UART channel.</returns>
        public UartChannelConfig AddChannel()
        {
            UartChannelConfig result = new UartChannelConfig(this);
            Channels.Add(result);
            return result;
        }

        /// <summary>
        ///     Does post processing and error checking after importing.
        /// </summary>
        /// <param name="lastAddedItem">
        ///     The item from where to start processing. This is used to not redo post import on items that
        ///     already have done so.
        /// </param>
        public override void DoPostImportCleanup(ConfigItem lastAddedItem)
        {
            // Names are made unique first, so the per-channel cleanup sees the final names.
            MakeAllChannelNamesUnique(lastAddedItem);

            foreach (var ch in Channels)
            {
                // The parent links are restored here, since imported channels may lack a
                // back-reference to this holder.
                ch.Parent = this;
                ch.DoPostImportCleanup(lastAddedItem);
            }
        }

        /// <summary>
        ///     Checkes wheter the given source can be pasted (or dragged) into this item.
        /// </summary>
        /// <param name="source">The source item being pasted or dragged.</param>
        /// <returns>True if paste (or drag) is permitted.</returns>
        public Boolean CanPaste(object source)
        {
            // Only UART channels are accepted; UartChannelConfig defers to this check.
            return source is UartChannelConfig;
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
            UartChannelConfig cfg = source as UartChannelConfig;
            if (cfg == null)
            {
                return;
            }

            // The clash is checked before insertion, because afterwards the pasted channel would
            // match its own name.
            var bNameIsInvalid_NotUsedForCopy = Channels.Any(c => c.Name == cfg.Name);

            Utils.InsertIntoListAfterObject(Channels, cfg, pasteLocation);
            // The parent is set before renaming, so the copy-name lookup and rename work within
            // this holder.
            cfg.Parent = this;

            if (bNameIsInvalid_NotUsedForCopy)
            {
                cfg.TryChangeName(FindFreeChannelNameCopied(cfg.Name), true);
            }
        }
        #endregion
    }
}
