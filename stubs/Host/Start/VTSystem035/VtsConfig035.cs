// Host stand-in for part 035: the rack configuration the host hands to the manual GUI: a small rack
// of a VT1004 (4 channels) and a VT2516 (16 channels) module, with their variables.
using System;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.ChannelStates;

namespace HostStart.VTSystem035
{
    public class VtsConfig035 : IVTSConfig
    {
        public IManualGUIConfig ManualGUIConfig { get; } = new VtsManualGUIConfig035();

        public IModuleConfig ModuleConfig { get; } = new VtsModuleConfig035();

        /// <summary>
        /// The small rack; its variables are registered with the values of the default states.
        /// </summary>
        public static VtsConfig035 CreateSmallRack(VtsSysvars035 sysvars)
        {
            VtsConfig035 config = new VtsConfig035();
            config.AddModule(sysvars, "M1_VT1004", "VT1004", 4, n => new VT1004ModuleState(n), n => new VT1004ChannelState(n));
            config.AddModule(sysvars, "M2_VT2516", "VT2516", 16, n => new VT2516ModuleState(n), n => new VT2516ChannelState(n));
            return config;
        }

        private void AddModule(VtsSysvars035 sysvars, string name, string description, int numChannels,
            Func<string, IChannelState> moduleState, Func<string, IChannelState> channelState)
        {
            VtsModule035 module = new VtsModule035(new VtsChannel035(name, description, moduleState));
            Register(sysvars, (VtsChannel035)module.CommonChannel);
            for (int i = 1; i <= numChannels; i++)
            {
                VtsChannel035 channel = new VtsChannel035(name.Substring(0, name.IndexOf('_')) + "_Ch" + i, description, channelState);
                module.Channels.Add(channel);
                Register(sysvars, channel);
            }
            ModuleConfig.ModuleList.Add(module);
        }

        private static void Register(VtsSysvars035 sysvars, VtsChannel035 channel)
        {
            foreach (var property in VtsChannel035.StateProperties(channel.DefaultState))
            {
                object value = property.GetValue(channel.DefaultState, null);
                sysvars.Register("VTS::" + channel.Name + "::" + property.Name, property.PropertyType == typeof(int) ? (object)Convert.ToInt64(value) : value);
            }
        }

        /// <summary>
        /// The channel (or module) of the given name, or null.
        /// </summary>
        public VtsChannel035 FindChannel(string name)
        {
            if (name != null && name.StartsWith("VTS::"))
            {
                name = name.Substring(5);
            }
            foreach (IModule module in ModuleConfig.ModuleList)
            {
                if (module.CommonChannel.Name == name)
                {
                    return (VtsChannel035)module.CommonChannel;
                }
                foreach (IChannel channel in module.Channels)
                {
                    if (channel.Name == name)
                    {
                        return (VtsChannel035)channel;
                    }
                }
            }
            return null;
        }
    }
}
