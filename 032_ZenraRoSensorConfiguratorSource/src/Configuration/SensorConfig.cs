using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.I2C;
using ZenraRo.SensorConfigurator.Source.Configuration.Lvds;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.Configuration.Rs485;
using ZenraRo.SensorConfigurator.Source.Configuration.Sent;
using ZenraRo.SensorConfigurator.Source.Configuration.Spi;
using ZenraRo.SensorConfigurator.Source.Configuration.Uart;

namespace ZenraRo.SensorConfigurator.Source.Configuration
{
    /// <summary>
    /// Holds all configurations that shall be available at runtime to setup and configure sensor ECUs.
    /// </summary>
    public class SensorConfig : ConfigItem, ISensorConfig
    {
        #region attributes
        /// <summary>
        /// Holds all the channel configs of this instance.
        /// </summary>
        private readonly List<SensorChannelHolderBase> mSensorConfigs;
        #endregion attributes

        #region properties
        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        /// <value>The comment.</value>
        public string Comment { get; set; }

        /// <summary>
        /// Gets the hardware configuration.
        /// </summary>
        /// <value>The hardware configuration.</value>
        public HardwareConfig Hardware { get; private set; }

        /// <summary>
        /// Gets the I2C configuration.
        /// </summary>
        /// <value>
        /// The I2C configuration.
        /// </value>
        public I2CConfig I2CConfig { get; private set; }

        /// <summary>
        /// Gets the LVDS-like channels' configurations.
        /// </summary>
        /// <value>The LVDS configuration.</value>
        public LvdsConfig LvdsConfig { get; private set; }

        /// <summary>
        /// Name for the current configuration. If more than one configuration can be stored
        /// in one file, this is used to display the configuration or select it at runtime.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets the psi5 config.
        /// </summary>
        /// <value>The psi5 config.</value>
        public Psi5Config Psi5Config { get; private set; }

        /// <summary>
        /// Gets the Rs485Config.
        /// </summary>
        /// <value>The Rs485Config.</value>
        public Rs485Config Rs485Config { get; private set; }

        /// <summary>
        /// Gets the sent config.
        /// </summary>
        /// <value>The sent config.</value>
        public SentConfig SentConfig { get; private set; }

        /// <summary>
        /// Gets the SPI configuration.
        /// </summary>
        /// <value>The SPI configuration.</value>
        public SpiConfig SpiConfig { get; private set; }

        /// <summary>
        /// Gets the UART config.
        /// </summary>
        /// <value>The UART config.</value>
        public UartConfig UartConfig { get; private set; }

        #endregion

        #region construction

        /// <summary>
        /// Initializes a new instance of the <see cref="SensorConfig"/> class.
        /// </summary>
        public SensorConfig()
        {
            mSensorConfigs = new List<SensorChannelHolderBase>();

            // This order fixes the order of AllChannels and therefore which channel gets a
            // hardware id first in AutoAssignHardwareChannels.
            mSensorConfigs.Add(Psi5Config = new Psi5Config(this));
            mSensorConfigs.Add(SentConfig = new SentConfig(this));
            mSensorConfigs.Add(UartConfig = new UartConfig(this));
            mSensorConfigs.Add(LvdsConfig = new LvdsConfig(this));
            mSensorConfigs.Add(SpiConfig = new SpiConfig(this));
            mSensorConfigs.Add(I2CConfig = new I2CConfig(this));
            mSensorConfigs.Add(Rs485Config = new Rs485Config(this));

            // The hardware config is created after the channel holders, and it is the source of
            // the ids given out by FindFreeHardwareChannelIdBySensorType.
            Hardware = new HardwareConfig(this);
        }
        #endregion construction

        #region methods

        /// <summary>
        /// Gets all channels of this sensor.
        /// </summary>
        /// <returns>Returns the list of all sensor channels.</returns>
        public IList<SensorChannelBase> AllChannels
        {
            get
            {
                // A new list on every access; adding to or removing from it does not change the
                // configuration.
                return mSensorConfigs.SelectMany(config => config.Channels).ToList();
            }
        }

        /// <summary>
        /// Recurses through all items of the configuration hierarchy and
        /// returns a list of all objects within the configuration.
        /// </summary>
        /// <returns>Returns a list of all objects within the configuration.</returns>
        public IList<ConfigItem> AllConfigItems
        {
            get
            {
                var allItems = new List<ConfigItem>();
                // The hierarchy is rebuilt on every access, so this is costly on large setups.
                Utils.FlattenObjectHierarchy(allItems, this);
                return allItems;
            }
        }

        /// <summary>
        /// Adds a new channel of the given type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>Returns the added channel with the given type.</returns>
        public ConfigItem AddChannel(SensorTypes type)
        {
            switch (type)
            {
                case SensorTypes.Psi5:
                    return Psi5Config.AddChannel();
                case SensorTypes.Sent:
                    return SentConfig.AddChannel();
                case SensorTypes.Uart:
                    return UartConfig.AddChannel();
                case SensorTypes.Lvds:
                    return LvdsConfig.AddChannel();
                case SensorTypes.I2C:
                    return I2CConfig.AddChannel();
                case SensorTypes.Spi:
                    return SpiConfig.AddChannel();
                case SensorTypes.Rs485:
                    return Rs485Config.AddChannel();
                // Unknown types add nothing and return null.
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Adds all channels from another instance to this instance.
        /// </summary>
        /// <param name="config">Another instance.</param>
        /// <returns>Returns all channels that were added.</returns>
        public IList<ConfigItem> AppendConfig(SensorConfig config)
        {
            var added = new List<ConfigItem>();

            // A null source adds nothing, and cleanup is skipped too.
            if (config == null)
            {
                return added;
            }

            foreach (var ch in config.Psi5Config.Channels)
            {
                // A fresh, parentless channel is filled from the source so the source
                // configuration is left untouched.
                var newChan = new Psi5ChannelConfig(null);
                CopyChannelSettings(ch, newChan);

                // Paste attaches the channel and renames it if its name already exists here.
                Psi5Config.Paste(newChan, null);
                added.Add(newChan);
            }

            foreach (var ch in config.SentConfig.Channels)
            {
                var newChan = new SentChannelConfig(null);
                CopyChannelSettings(ch, newChan);

                SentConfig.Paste(newChan, null);
                added.Add(newChan);
            }

            foreach (var ch in config.SpiConfig.Channels)
            {
                var newChan = new SpiChannelConfig(null);
                CopyChannelSettings(ch, newChan);

                SpiConfig.Paste(newChan, null);
                added.Add(newChan);
            }

            foreach (var ch in config.UartConfig.Channels)
            {
                var newChan = new UartChannelConfig(null);
                CopyChannelSettings(ch, newChan);

                UartConfig.Paste(newChan, null);
                added.Add(newChan);
            }

            foreach (var ch in config.I2CConfig.Channels)
            {
                var newChan = new I2CChannelConfig(null);
                CopyChannelSettings(ch, newChan);

                I2CConfig.Paste(newChan, null);
                added.Add(newChan);
            }

            foreach (var ch in config.Rs485Config.Channels)
            {
                var newChan = new Rs485ChannelConfig(null);
                CopyChannelSettings(ch, newChan);

                Rs485Config.Paste(newChan, null);
                added.Add(newChan);
            }

            foreach (var ch in config.LvdsConfig.Channels)
            {
                var newChan = new LvdsChannelConfig(null);
                CopyChannelSettings(ch, newChan);

                LvdsConfig.Paste(newChan, null);
                added.Add(newChan);
            }

            // Runs cleanup over the whole configuration once every channel has been pasted,
            // including channels that were already present.
            DoPostImportCleanup(null);
            return added;
        }

        /// <summary>
        /// Automatically assigns all existing channels to all hardware channels defined in this configuration.
        /// </summary>
        public void AutoAssignHardwareChannels()
        {
            foreach (var ch in AllChannels)
            {
                // Ids are handed out one at a time, and each call sees the ids already assigned,
                // so channels get distinct ids in AllChannels order; a channel with no id left
                // gets -1. The channel's own current id is released before its new one is
                // sought.
                ch.HardwareChannelId = -1;
                ch.HardwareChannelId = FindFreeHardwareChannelIdBySensorType(ch.Parent.SensorType);
            }
        }

        /// <summary>
        /// Clears all sensor channels.
        /// </summary>
        public void ClearAllSensorChannels()
        {
            Psi5Config.ClearChannels();
            SentConfig.ClearChannels();
            UartConfig.ClearChannels();
            LvdsConfig.ClearChannels();
            Rs485Config.ClearChannels();
            SpiConfig.ClearChannels();
            I2CConfig.ClearChannels();
        }

        /// <summary>
        ///  Copies from one configuration to another.
        /// </summary>
        private static void CopyChannelSettings(SensorChannelBase src, SensorChannelBase dst)
        {
            // The destination's parent is saved because CopyProperties would overwrite it with the
            // source's parent.
            var parent = dst.Parent;
            Utils.CopyProperties(dst.GetType(), src, dst);
            dst.Parent = parent;
        }

        /// <summary>
        /// Allows manual override for doing some configuration object management, e.g. reconnecting references or
        /// cleaning up references. This is being called e.g. after an import.
        /// </summary>
        /// <param name="lastAddedItem">The last item which was added, can be null.</param>
        public override void DoPostImportCleanup(ConfigItem lastAddedItem)
        {
            // This list has a different order from mSensorConfigs, so cleanup runs Rs485 before
            // SPI and I2C.
            var sensors = GetSensorSpecificConfigs();

            foreach (var sensor in sensors)
            {
                sensor.DoPostImportCleanup(lastAddedItem);
            }
        }

        /// <summary>
        /// Finds the free hardware channel identifier by given sensor type.
        /// </summary>
        /// <param name="type">The sensor type.</param>
        /// <returns>Returns a free hardware id for the given type.</returns>
        public int FindFreeHardwareChannelIdBySensorType(SensorTypes type)
        {
            // List.Remove takes out only the first match, so an id used by two channels frees one
            // duplicate if the hardware lists it twice; ids not in the hardware list are ignored.
            var ids = Hardware.GetChannelsByType(type).Select(ch => ch.ChannelId).ToList();
            foreach (var ch in AllChannels)
            {
                ids.Remove(ch.HardwareChannelId);
            }

            if (ids.Count > 0)
            {
                // The first free id in hardware order wins, for example ids 0, 1, 2 with 0 and 2
                // in use give 1.
                return ids[0];
            }

            // -1 means no free hardware channel of this type is left.
            return -1;
        }

        private IEnumerable<ConfigItem> GetSensorSpecificConfigs()
        {
            return new List<ConfigItem>
            {
                Psi5Config,
                SentConfig,
                UartConfig,
                LvdsConfig,
                Rs485Config,
                SpiConfig,
                I2CConfig,
            };
        }

        /// <summary>
        /// Indicates if there are any channels in the current configuration.
        /// </summary>
        /// <returns>
        /// Returns <c>true</c> if any channels are defined; otherwise, <c>false</c>.
        /// </returns>
        public bool HasChannels()
        {
            return AllChannels.Any();
        }

        /// <summary>
        /// Indicates if any channel config is enabled.
        /// </summary>
        /// <returns><c>True</c> if any channel config is enabled; otherwise, <c>false</c> is returned.</returns>
        public bool HasEnabledChannels()
        {
            return AllChannels.Any(ch => ch.IsEnabled);
        }

        /// <summary>
        /// Removes a specific item from any underlying configuration object.
        /// </summary>
        public override void RemoveItem(ConfigItem item)
        {
            // Every holder is asked, so the item is removed wherever it is found.
            foreach (var config in mSensorConfigs)
            {
                config.RemoveItem(item);
            }
        }

        /// <summary>
        /// Get PSI5 configuration.
        /// </summary>
        /// <returns>Returns PSI5 configuration.</returns>
        public IPsi5ConfigData GetPsi5ConfigData()
        {
            return Psi5Config;
        }

        /// <summary>
        /// Get SENT configuration.
        /// </summary>
        /// <returns>Returns SENT configuration.</returns>
        public ISentConfigData GetSentConfigData()
        {
            return SentConfig;
        }
        #endregion methods
        
    }
}
