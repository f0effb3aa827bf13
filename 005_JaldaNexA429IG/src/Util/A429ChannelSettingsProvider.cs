using System;
using JaldaNex.A429.IG.Model;
using ZenraRo.SystemVariables;

namespace JaldaNex.A429.IG.Util
{
    /// <summary>
    /// Reads the settings of the A429 channels from the channel system variables of the host
    /// (namespace "A429::Channel&lt;n&gt;": Active, Tx, Parity, Gap, Baudrate).
    /// A channel whose variables are missing keeps the defaults of <see cref="A429ChannelSettings"/>.
    /// </summary>
    internal class A429ChannelSettingsProvider
    {
        #region Singleton

        private static readonly A429ChannelSettingsProvider sInstance = new A429ChannelSettingsProvider();

        internal static A429ChannelSettingsProvider Instance
        {
            get { return sInstance; }
        }

        private A429ChannelSettingsProvider()
        {
        }

        #endregion

        /// <summary>
        /// The highest channel number FindFirstActiveTxChannel looks at.
        /// </summary>
        internal const uint MaxChannels = 32;

        internal void Initialize(ISystemVariablesValueManager valueManager)
        {
            mValueManager = valueManager;
        }

        /// <summary>
        /// Returns the current settings of the channel, or null without a value manager.
        /// </summary>
        internal A429ChannelSettings GetCurrentChannelSettings(uint channel)
        {
            if (mValueManager == null)
            {
                return null;
            }
            A429ChannelSettings settings = new A429ChannelSettings();
            object value;
            if ((value = GetValue(channel, "Active")) != null)
            {
                settings.ChannelActive = Convert.ToInt64(value) != 0;
            }
            if ((value = GetValue(channel, "Tx")) != null)
            {
                settings.TxChannel = Convert.ToInt64(value) != 0;
            }
            if ((value = GetValue(channel, "Parity")) != null)
            {
                settings.Parity = (A429Parity)Convert.ToInt32(value);
            }
            if ((value = GetValue(channel, "Gap")) != null)
            {
                settings.Gap = Convert.ToDouble(value);
            }
            if ((value = GetValue(channel, "Baudrate")) != null)
            {
                settings.Baudrate = Convert.ToUInt32(value);
            }
            return settings;
        }

        /// <summary>
        /// Returns the number of the first channel that is active and sends, or 1 when there is none.
        /// </summary>
        internal uint FindFirstActiveTxChannel()
        {
            for (uint channel = 1; channel <= MaxChannels && mValueManager != null; channel++)
            {
                A429ChannelSettings settings = GetCurrentChannelSettings(channel);
                if (settings.ChannelActive && settings.TxChannel)
                {
                    return channel;
                }
            }
            return 1;
        }

        private object GetValue(uint channel, string name)
        {
            return mValueManager.GetValue(string.Format("A429::Channel{0}::{1}", channel, name));
        }

        private ISystemVariablesValueManager mValueManager;
    }
}
