// Host stand-in for part 035: the rack's channel-state functions. States are read from and written
// to the rack's variables; every state the GUI asks for is echoed back to it.
using System;
using System.Reflection;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace HostStart.VTSystem035
{
    public class VtsChannelStates035 : IVTSChannelStateInterface
    {
        private readonly VtsConfig035 mConfig;
        private readonly VtsSysvars035 mSysvars;
        private readonly Action<IChannelState> mEchoState;
        private readonly Action mEchoConfig;

        /// <param name="echoState">Hands a channel state to the GUI (UpdateChannelState).</param>
        /// <param name="echoConfig">Hands the configuration to the GUI again (UpdateVtsConfig).</param>
        public VtsChannelStates035(VtsConfig035 config, VtsSysvars035 sysvars, Action<IChannelState> echoState, Action echoConfig)
        {
            mConfig = config;
            mSysvars = sysvars;
            mEchoState = echoState;
            mEchoConfig = echoConfig;
        }

        /// <summary>
        /// Writes the start (0) or default (1) state of the channel to its variables.
        /// </summary>
        public void ApplyChannelState(string channelName, int stateType)
        {
            VtsChannel035 channel = mConfig.FindChannel(channelName);
            if (channel == null)
            {
                return;
            }
            IChannelState state = stateType == (int)ChannelStateTargetType.TargetDefault ? channel.DefaultState : channel.StartState;
            foreach (PropertyInfo property in VtsChannel035.StateProperties(state))
            {
                object value = property.GetValue(state, null);
                mSysvars.Register("VTS::" + channel.Name + "::" + property.Name, property.PropertyType == typeof(int) ? (object)Convert.ToInt64(value) : value);
            }
            RequestChannelStateUpdate(channel.Name);
        }

        /// <summary>
        /// Echoes the current state of the channel, read from its variables.
        /// </summary>
        public void RequestChannelStateUpdate(string target)
        {
            VtsChannel035 channel = mConfig.FindChannel(target);
            if (channel == null)
            {
                return;
            }
            mEchoState(ReadCurrentState(channel));
        }

        public void RequestVTSConfigUpdate()
        {
            mEchoConfig();
        }

        /// <summary>
        /// Copies the current values of the channel's variables into its start state.
        /// </summary>
        public void StoreCurrentStateAsStartState(string channelName)
        {
            VtsChannel035 channel = mConfig.FindChannel(channelName);
            if (channel == null)
            {
                return;
            }
            IChannelState current = ReadCurrentState(channel);
            foreach (PropertyInfo property in VtsChannel035.StateProperties(current))
            {
                property.SetValue(channel.StartState, property.GetValue(current, null), null);
            }
            channel.StartState.IsDefaultState = false;
            channel.SaveStartState();
        }

        private IChannelState ReadCurrentState(VtsChannel035 channel)
        {
            IChannelState state = (IChannelState)Activator.CreateInstance(channel.DefaultState.GetType(), channel.Name);
            foreach (PropertyInfo property in VtsChannel035.StateProperties(state))
            {
                string name = "VTS::" + channel.Name + "::" + property.Name;
                if (!mSysvars.Contains(name))
                {
                    continue;
                }
                object value = property.PropertyType == typeof(bool) ? (object)mSysvars.GetSVValueBool(name)
                    : property.PropertyType == typeof(int) ? (object)(int)mSysvars.GetSVValueInteger(name)
                    : mSysvars.GetSVValueDouble(name);
                property.SetValue(state, value, null);
            }
            state.IsDefaultState = false;
            return state;
        }
    }
}
