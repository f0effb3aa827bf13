using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.ChannelStates;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Singletons
{
    /// <summary>
    /// Manages the channel states that are currently known.
    /// </summary>
    public sealed class ChannelStateManager : SingletonBase<ChannelStateManager>, ISysvarProvider, IVTSFunctionInterface, IChannelStateManager
    {
        /// <summary>
        /// Occurs when something of a channel state changed.
        /// </summary>
        public event EventHandler OnChannelStateChanged;

        /// <summary>
        /// Occurs when dictionary values should be applied immediately.
        /// </summary>
        public event Action<IChannelState> OnUpdateChannelState;

        /// <summary>
        /// Gets or sets a value indicating whether VTS is online/running.
        /// </summary>
        public bool IsOnline { get; set; }

        private ChannelStateManager()
        {
            mStates = new Dictionary<string, IChannelState>();
            mModifiedChannels = new List<string>();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources. 
        /// </summary>
        public void Dispose()
        {
            mVtsInfo = null;
            mChannelInteface = null;
        }

        /// <summary>
        /// Sets the required VTS interfaces.
        /// </summary>
        /// <param name="chInterface">Tells the VTS to manage the channel states like trigger handling.</param>
        /// <param name="sysvarProxy">Manages the sysvar handling.</param>
        public void SetVTSInterfaces(IVTSChannelStateInterface chInterface, ISysvarProvider sysvarProxy)
        {
            mChannelInteface = chInterface;
            mSysvarProxy = sysvarProxy;
        }

        /// <summary>
        /// Gets the channel state related to the given channel name.
        /// </summary>
        /// <param name="channelName">Name of the channel to request the channel state from.</param>
        /// <returns>Requested <see cref="IChannelState"/> object if found, <c>null</c> otherwise.</returns>
        public IChannelState GetChannelState(string channelName)
        {
            if (mStates.ContainsKey(channelName)) return mStates[channelName];
            return null;
        }

        /// <summary>
        /// Sets the VTS system information.
        /// </summary>
        /// <param name="newSystemInfo">All found initial information related to the VT modules and channels.</param>
        public void SetVTSInfo(VTSystemInfo newSystemInfo)
        {
            if (newSystemInfo == null) return;

            // Assigned before the states are built, so the provider lookups in
            // GetChannelStateProviderFromChannelOrModule already see the new info even if building
            // the states throws.
            mVtsInfo = newSystemInfo;

            var newStates = new Dictionary<string, IChannelState>();

            // gather all channel states
            foreach (var module in newSystemInfo.Modules)
            {
                // Module and channel names share one dictionary. A duplicate name, such as a
                // channel named like a module, makes Add throw and leaves mStates and
                // mModifiedChannels untouched, although mVtsInfo has already been replaced.
                newStates.Add(module.Name, CreateModuleChannelState(module));
                foreach (var channel in module.Channels)
                {
                    newStates.Add(channel.Name, CreateChannelState(channel));
                }
            }

            // fill the new states with old values.
            foreach (var kv in newStates)
            {
                // Only states whose concrete type is unchanged inherit the previous values. A
                // channel whose module type changed starts fresh from its default and start state.
                // CopyState with true also carries over the IsDefaultState and IsStateDisabled
                // flags.
                if (mStates.ContainsKey(kv.Key) && kv.Value.GetType() == mStates[kv.Key].GetType())
                {
                    CopyState(mStates[kv.Key], kv.Value, true);
                }
            }

            // The dictionary is replaced as a whole rather than merged, so channels that vanished
            // from the new system info are dropped.
            mStates = newStates;
            // Modified flags refer to the old state objects, so all of them are discarded, even
            // for channels whose values were carried over.
            mModifiedChannels.Clear();
        }

        /// <summary>
        /// Checks whether the channel state is modified by the user.
        /// </summary>
        /// <param name="channelName">Name of the channel to request the information from.</param>
        /// <returns><c>true</c> if modified, false otherwise.</returns>
        public bool IsChannelStateModified(string channelName)
        {
            return mModifiedChannels.Contains(channelName);
        }

        /// <summary>
        /// Sets the channel state of the given channel to modified/not modified.
        /// </summary>
        /// <param name="channelName">Name of the channel to change the modified state of.</param>
        /// <param name="modified">Whether to set the channel to modified (<c>true</c>) or not (<c>false</c>)</param>
        public void SetChannelStateModified(string channelName, bool modified)
        {
            if (modified)
            {
                if (!mModifiedChannels.Contains(channelName))
                {
                    mModifiedChannels.Add(channelName);
                    OnChannelStateChanged?.Invoke(this, new EventArgs());
                }
            }
            else if (mModifiedChannels.Contains(channelName))
            {
                mModifiedChannels.Remove(channelName);
                OnChannelStateChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Copies the channel state to a clipboard-storage inside the class.
        /// </summary>
        /// <param name="channelName">Name of the channel to copy.</param>
        public void CopyChannelState(string channelName)
        {
            var state = GetChannelState(channelName);
            if (null == state) return;

            // The clipboard holds a separate instance of the same concrete type, so later edits to
            // the source channel do not leak into a pending paste. This needs a public constructor
            // that takes the name string, as every state created in CreateChannelState has.
            var newState = Activator.CreateInstance(state.GetType(), state.Name) as IChannelState;
            if (null == newState) return;

            CopyState(state, newState, true);
            // Name is never copied by CopyState, so it is set explicitly to remember the source
            // channel.
            newState.Name = state.Name;

            mChannelStateInClipboard = newState;
        }

        /// <summary>
        /// Checks whether it is possible to copy a channel state of the channel to the selected target channel(s).
        /// </summary>
        /// <param name="targets">The selected target channel(s) to copy the channel state into.</param>
        /// <returns>Whether it is possible to paste the channel state (<c>true</c>) or not (<c>false</c>)</returns>
        public bool CanPasteChannelState(List<string> targets)
        {
            if (null == mChannelStateInClipboard) return false;
            // Pasting is offline only. In online mode values come from the live system, and a
            // paste would be overwritten by the next UpdateChannelState.
            if (IsOnline) return false;

            bool atLeastOneValid = false;

            foreach (var target in targets)
            {
                var state = GetChannelState(target);
                if (state != null)
                {
                    Type src = mChannelStateInClipboard.GetType();
                    // All selected targets must share the clipboard's exact type. One mismatching
                    // target disables paste for the whole selection, while unknown names are just
                    // skipped.
                    if (state.GetType() != src)
                    {
                        return false;
                    }
                    atLeastOneValid = true;
                }
            }

            return atLeastOneValid;
        }

        /// <summary>
        /// Copies the channel state of the channel to the selected target channel(s).
        /// </summary>
        /// <param name="targets">The selected target channel(s) to copy the channel state into.</param>
        public void PasteChannelState(List<string> targets)
        {
            foreach (var target in targets)
            {
                var state = GetChannelState(target);
                if (state != null)
                {
                    // The pasted values become the saved start state just below, so the channel no
                    // longer differs from what is stored.
                    SetChannelStateModified(state.Name, false);
                    CopyState(mChannelStateInClipboard, state, true);
                    var provider = GetChannelStateProviderFromChannelOrModule(target);
                    if (provider != null)
                    {
                        // The paste is persisted at once: the provider's start state is
                        // overwritten with the pasted values, including the default and disabled
                        // flags, and saved.
                        CopyState(state, provider.StartState, true);
                        provider.SaveStartState();
                        SingletonBase<ConfigStateProvider>.Instance.MakeConfigDirty();
                    }

                    // PasteChannelState is only offered offline by CanPasteChannelState. This
                    // guard keeps an online caller from pushing local values into the view.
                    if (!IsOnline)
                    {
                        RequestChannelStateUpdate(state.Name);
                    }
                }
            }

            OnChannelStateChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Checks whether it is possible to save one or more channel states permanently to the respective channel(s).
        /// </summary>
        /// <param name="targets">The selected target channels.</param>
        /// <returns>Whether or not it is possible to save the channel state (<c>true</c>, <c>false</c> respectively)</returns>
        public bool CanSaveChannelStates(List<string> targets)
        {
            return targets.Any(target => GetChannelState(target) != null);
        }

        /// <summary>
        /// Checks whether the start states of the target channel(s) can be applied.
        /// </summary>
        /// <param name="targets">The selected target channels.</param>
        /// <returns>Whether or not it is possible to apply the respective start states (<c>true</c>, <c>false</c> respectively)</returns>
        public bool CanApplyStartStates(List<string> targets)
        {
            // A state still flagged as default has no user start state, so there is nothing to
            // apply or delete for it.
            return targets.Select(GetChannelState).Any(t => t != null && !t.IsDefaultState);
        }

        /// <summary>
        /// Checks whether the default states of the target channel(s) can be applied.
        /// </summary>
        /// <param name="targets">The selected target channels.</param>
        /// <returns>Whether or not it is possible to apply the respective default states (<c>true</c>, <c>false</c> respectively)</returns>
        public bool CanApplyDefaultStates(List<string> targets)
        {
            return targets.Any(target => GetChannelState(target) != null);
        }

        /// <summary>
        /// Checks whether one ore more start states can be deleted.
        /// </summary>
        /// <param name="targets">The selected target channels to request this information from.</param>
        /// <returns><c>true</c> if at least one start state can be deleted, <c>false</c> otherwise.</returns>
        public bool CanDeleteStartStates(List<string> targets)
        {
            return targets.Select(GetChannelState).Any(t => t != null && !t.IsDefaultState);
        }

        /// <summary>
        /// Gets the number of channel states that are set to enabled. Used to show correct context menu entries.
        /// </summary>
        /// <param name="channels">The selected target channels.</param>
        /// <returns>Number of start states that are set to enabled.</returns>
        public int GetNumEnabledStatesInSelection(List<string> channels)
        {
            // Default states count as neither enabled nor disabled. Enabled plus disabled can
            // therefore be smaller than the number of known channels in the selection.
            return channels.Select(GetChannelState).Where(t => t != null).Count(t => !t.IsDefaultState && !t.IsStateDisabled);
        }

        /// <summary>
        /// Gets the number of channel states that are set to disabled. Used to show correct context menu entries.
        /// </summary>
        /// <param name="channels">The selected target channels.</param>
        /// <returns>Number of start states that are set to disabled.</returns>
        public int GetNumDisabledStatesInSelection(List<string> channels)
        {
            return channels.Select(GetChannelState).Where(t => t != null).Count(t => !t.IsDefaultState && t.IsStateDisabled);
        }

        /// <summary>
        /// Applies the start states to the channel(s) corresponding to the selection.
        /// </summary>
        /// <param name="targets">The selected target channels.</param>
        public void ApplyStartStates(List<string> targets)
        {
            foreach (var target in targets)
            {
                var state = GetChannelState(target);
                // Without channel interfaces set via SetVTSInterfaces nothing happens, even
                // offline where the interface itself is not called.
                if (null != state && null != mChannelInteface)
                {
                    if (IsOnline)
                    {
                        // Online, the live system applies the start state itself. The update
                        // request then fetches the result back through UpdateChannelState.
                        mChannelInteface.ApplyChannelState(target, (int)ChannelStateTargetType.TargetStart);
                        RequestChannelStateUpdate(target);
                    }
                    else
                    {
                        SetChannelStateModified(state.Name, false);
                        var provider = GetChannelStateProviderFromChannelOrModule(target);
                        if (provider != null && OnUpdateChannelState != null)
                            OnUpdateChannelState(provider.StartState);
                        OnChannelStateChanged?.Invoke(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Applies the default states to the channel(s) corresponding to the selection.
        /// </summary>
        /// <param name="targets">The selected target channels.</param>
        public void ApplyDefaultStates(List<string> targets)
        {
            foreach (var target in targets)
            {
                var state = GetChannelState(target);
                if (null != state && null != mChannelInteface)
                {
                    if (IsOnline)
                    {
                        mChannelInteface.ApplyChannelState(target, (int)ChannelStateTargetType.TargetDefault);
                        RequestChannelStateUpdate(target);
                    }
                    else
                    {
                        var provider = GetChannelStateProviderFromChannelOrModule(target);
                        if (provider != null)
                        {
                            // false keeps the channel's own IsDefaultState and IsStateDisabled
                            // flags, so applying defaults changes only values, not whether a start
                            // state exists.
                            CopyState(provider.DefaultState, state, false);
                            // Marked modified because the shown values now differ from the saved
                            // start state until SaveStates is called.
                            SetChannelStateModified(state.Name, true);
                            if (OnUpdateChannelState != null)
                                OnUpdateChannelState(state);
                        }
                    }
                }
            }

            OnChannelStateChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Saves the states permanently to the channel(s), corresponding to the selection.
        /// </summary>
        /// <param name="targets">The selected target channels.</param>
        public void SaveStates(List<string> targets)
        {
            if (!IsOnline)
            {
                // offline, set start state to channel state and store.
                foreach (var target in targets)
                {
                    var state = GetChannelState(target);
                    if (state != null)
                    {
                        // Saving always creates an enabled user start state, even if the channel
                        // was disabled before.
                        state.IsDefaultState = false;
                        state.IsStateDisabled = false;
                        SetChannelStateModified(state.Name, false);
                        var provider = GetChannelStateProviderFromChannelOrModule(target);
                        if (provider != null)
                        {
                            CopyState(state, provider.StartState, true);
                            provider.SaveStartState();
                        }
                    }
                }

                SingletonBase<ConfigStateProvider>.Instance.MakeConfigDirty();
                OnChannelStateChanged?.Invoke(this, new EventArgs());
            }
            else
            {
                // online, grab all channel states and store after grabbing is finished
                if (null == mBatchGrabber)
                {
                    // Unknown names are filtered out so the grabber waits only for channels that
                    // can answer.
                    var channelsToGrab = targets
                        .Select(target => new { target, state = GetChannelState(target) })
                        .Where(a => a.state != null)
                        .Select(a => a.target)
                        .ToList();

                    mBatchGrabber = new BatchGrabber(mChannelInteface, channelsToGrab);
                    // Saving is deferred until every requested channel has reported back through
                    // UpdateChannelState, which forwards each name to the grabber.
                    mBatchGrabber.OnAllChannelStatesReceived += mBatchGrabber_OnAllChannelStatesReceived;
                    mBatchGrabber.Start();
                }
            }
        }

        /// <summary>
        /// Deletes the start states for the selected target channel(s).
        /// </summary>
        /// <param name="targets">The selected target channels.</param>
        public void DeleteStartStates(List<string> targets)
        {
            foreach (var target in targets)
            {
                var state = GetChannelState(target);
                if (state != null)
                {
                    // The channel's current values stay as they are; only the flags say that no
                    // user start state exists any more.
                    state.IsDefaultState = true;
                    state.IsStateDisabled = false;
                    var provider = GetChannelStateProviderFromChannelOrModule(target);
                    if (provider != null)
                    {
                        // Offline the reset start state is refilled from the defaults so it holds
                        // defined values. Online the start state is only reset.
                        provider.ResetStartState();
                        if (!IsOnline) CopyState(provider.DefaultState, provider.StartState, true);
                        SingletonBase<ConfigStateProvider>.Instance.MakeConfigDirty();
                    }
                }
            }
            OnChannelStateChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Sets whether the start state of the channel(s) is permanently enabled (e.g. Be applied on CANoe-start).
        /// </summary>
        /// <param name="targets">The target channels to set the flag.</param>
        /// <param name="enabled">Whether to set it enabled (true) or not (false)</param>
        public void SetStatesEnabled(List<string> targets, bool enabled)
        {
            foreach (var target in targets)
            {
                var state = GetChannelState(target);
                // The channel state and the provider's start state are updated independently. A
                // target may have one without the other.
                if (state != null)
                    state.IsStateDisabled = !enabled;
                var provider = GetChannelStateProviderFromChannelOrModule(target);
                if (provider != null)
                {
                    provider.StartState.IsStateDisabled = !enabled;
                    provider.SaveStartState();
                }
            }

            SingletonBase<ConfigStateProvider>.Instance.MakeConfigDirty();
            OnChannelStateChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Resets the start flag for the respective trigger to false.
        /// </summary>
        /// <param name="channelName">Name of the channel for which the respective trigger should be reset.</param>
        /// <param name="trigger">Name of the trigger to reset (1-based index)</param>
        public void ResetTriggerStartedFlag(string channelName, uint trigger)
        {
            // Online, the live system owns trigger state, so the local flag is not touched.
            if (IsOnline) return;

            // The trigger is 1-based on input. For 0 the decrement wraps a uint to uint.MaxValue,
            // which fails the Count check, so nothing happens.
            trigger--;
            var channel = GetChannelState(GetChannelName(channelName));
            // The channel name may be qualified with "::". Only the last segment is used, for
            // example "VTS::M1::Ch1" becomes "Ch1".
            if (null != channel && trigger < channel.Triggers.Count)
            {
                channel.Triggers[(int)trigger].Started = false;
                SetChannelStateModified(channel.Name, true);
                RequestChannelStateUpdate(channel.Name);
            }
        }

        /// <summary>
        /// Clears all the channel states that are currently known.
        /// </summary>
        public void ClearAllStates()
        {
            mStates.Clear();
            mModifiedChannels.Clear();
        }

        /// <summary>
        /// Copies properties by name via reflection, so source and destination may be different
        /// types. Only properties present on both are copied.
        /// </summary>
        private static void CopyState(IChannelState src, IChannelState dst, bool copyStartStateParams)
        {
            if (null == src || null == dst) return;

            foreach (var src_prop in src.GetType().GetProperties())
            {
                // Name identifies the state and is never overwritten. UserValues and Triggers are
                // skipped here because they are reference collections handled element-wise below;
                // assigning them would share one instance between two states.
                if (src_prop.Name != "Name" && src_prop.Name != "UserValues" && src_prop.Name != "Triggers")
                {
                    // With copyStartStateParams false, the start-state flags IsDefaultState and
                    // IsStateDisabled of the destination are kept. This is used for live updates
                    // and default values.
                    if (src_prop.Name != "IsDefaultState" || copyStartStateParams)
                    {
                        if (src_prop.Name != "IsStateDisabled" || copyStartStateParams)
                        {

                            var dst_prop = dst.GetType().GetProperty(src_prop.Name);
                            if (null != dst_prop)
                            {
                                // Arrays are copied element-wise into the destination's existing
                                // array, so the destination keeps its own instance and length.
                                // Extra elements on either side stay untouched; for example 4 into
                                // 2 copies only 2.
                                if (src_prop.PropertyType.IsArray)
                                {
                                    var src_arr = src_prop.GetValue(src, null) as System.Collections.IList;
                                    var dst_arr = dst_prop.GetValue(dst, null) as System.Collections.IList;
                                    if (null != src_arr && null != dst_arr)
                                    {
                                        for (int i = 0; i < Math.Min(src_arr.Count, dst_arr.Count); ++i)
                                        {
                                            dst_arr[i] = src_arr[i];
                                        }
                                    }
                                }
                                else dst_prop.SetValue(dst, src_prop.GetValue(src, null), null);
                            }
                        }
                    }
                }
            }

            if (null != src.UserValues)
            {
                foreach (var kv in src.UserValues)
                {
                    // Existing variants are updated in place and new keys are added. Keys present
                    // only in dst are kept, so this never removes user values. dst.UserValues must
                    // not be null when src has any.
                    if (dst.UserValues.ContainsKey(kv.Key)) dst.UserValues[kv.Key].CopyValueFrom(kv.Value);
                    else dst.UserValues.Add(kv.Key, new VTVariant(kv.Value));
                }
            }

            // Triggers are copied only when both lists have the same nonzero length. Lists of
            // different lengths leave dst's triggers unchanged.
            if (null != src.Triggers && null != dst.Triggers &&
                src.Triggers.Count > 0 && dst.Triggers.Count > 0 &&
                src.Triggers.Count == dst.Triggers.Count)
            {
                for (int i = 0; i < src.Triggers.Count; ++i)
                {
                    CopyTrigger(src.Triggers[i], dst.Triggers[i]);
                }
            }
        }

        private static void CopyTrigger(IVTSTriggerState srcTrigger, IVTSTriggerState dstTrigger)
        {
            dstTrigger.EdgeType = srcTrigger.EdgeType;
            // Every trigger field is copied, including Started, so a pasted or refreshed state
            // also takes over whether the trigger runs.
            dstTrigger.ExtSettings = srcTrigger.ExtSettings;
            dstTrigger.MinPulseWidth = srcTrigger.MinPulseWidth;
            dstTrigger.PreTriggers = srcTrigger.PreTriggers;
            dstTrigger.RestartTriggers = srcTrigger.RestartTriggers;
            dstTrigger.RestartTime = srcTrigger.RestartTime;
            dstTrigger.SourceChannel = srcTrigger.SourceChannel;
            dstTrigger.Started = srcTrigger.Started;
            dstTrigger.ThresholdEventCount = srcTrigger.ThresholdEventCount;
        }

        private static IChannelState CreateChannelState(VTChannelInfo channel)
        {
            IChannelState state = null;
            // An unlisted channel type leaves state null. CopyState then does nothing and
            // SetVTSInfo stores a null entry, which GetChannelState returns like a missing one.
            // The type comparison in SetVTSInfo, however, would throw on such an entry.
            switch (channel.Type)
            {
                case ChannelType.VT1004Channel:
                    state = new VT1004ChannelState(channel.Name);
                    break;
                case ChannelType.VT2004Channel:
                case ChannelType.VT2004PotiChannel:
                    state = new VT2004ChannelState(channel.Name);
                    break;
                case ChannelType.VT2516Channel:
                    state = new VT2516ChannelState(channel.Name);
                    break;
                case ChannelType.VT2816Channel:
                    state = new VT2816ChannelState(channel.Name);
                    break;
                case ChannelType.VT2820Channel:
                    state = new VT2820ChannelState(channel.Name);
                    break;
                case ChannelType.VT2848Channel:
                    state = new VT2848ChannelState(channel.Name);
                    break;
                case ChannelType.VT6104Channel:
                    state = new VT6104ChannelState(channel.Name);
                    break;
                case ChannelType.VT6204Channel:
                    // VT6204 channels share the VT6104 state type.
                    state = new VT6104ChannelState(channel.Name);
                    break;
                case ChannelType.VT7001Output:
                    state = new VT7001OutputState(channel.Name);
                    break;
                case ChannelType.VT7001Sup1:
                case ChannelType.VT7001Sup2:
                case ChannelType.VT7001SupInt:
                    state = new VT7001SupplyState(channel.Name);
                    break;
                case ChannelType.VT7900Channel:
                    state = new VT7900ChannelState(channel.Name);
                    break;
                case ChannelType.VT2710ChannelPiggy:
                    state = new VT2710PiggyChannelState(channel.Name);
                    break;
                case ChannelType.VT2710ChannelDio:
                    state = new VT2710DioChannelState(channel.Name);
                    break;
                case ChannelType.VT2710ChannelRs485:
                    state = new VT2710Rs485ChannelState(channel.Name);
                    break;
                case ChannelType.VT2710ChannelUart:
                case ChannelType.VT2710ChannelLvds:
                case ChannelType.VT2710ChannelSpi:
                case ChannelType.VT2710ChannelI2C:
                    state = new VT2710ChannelState(channel.Name);
                    break;
                case ChannelType.VT2832Channel:
                    state = new VT2832ChannelState(channel.Name);
                    break;
                case ChannelType.VT6306Channel:
                    state = new VT6306ChannelState(channel.Name);
                    break;
            };

            // copy default state and start state into the channel state.
            CopyState(channel.DefaultState, state, true);
            CopyState(channel.StartState, state, true);

            return state;
        }

        private static IChannelState CreateModuleChannelState(VTModuleInfo module)
        {
            IChannelState state = null;
            switch (module.Type)
            {
                case ModuleType.VT1004:
                    state = new VT1004ModuleState(module.Name);
                    break;
                case ModuleType.VT2004:
                    state = new VT2004ModuleState(module.Name);
                    break;
                case ModuleType.VT2516:
                    state = new VT2516ModuleState(module.Name);
                    break;
                case ModuleType.VT2816:
                    state = new VT2816ModuleState(module.Name);
                    break;
                case ModuleType.VT2820:
                    state = new VT2820ModuleState(module.Name);
                    break;
                case ModuleType.VT2848:
                    state = new VT2848ModuleState(module.Name);
                    break;
                case ModuleType.VT6104:
                    state = new VT6104ModuleState(module.Name);
                    break;
                case ModuleType.VT6204:
                    // VT6204 modules share the VT6104 module state type.
                    state = new VT6104ModuleState(module.Name);
                    break;
                case ModuleType.VT7001:
                    state = new VT7001ModuleState(module.Name);
                    break;
                case ModuleType.VT7900:
                    state = new VT7900ModuleState(module.Name);
                    break;
                case ModuleType.VT2710:
                    state = new VT2710ModuleState(module.Name);
                    break;
                case ModuleType.VT2832:
                    state = new VT2832ModuleState(module.Name);
                    break;
                case ModuleType.VT6306:
                    state = new VT6306ModuleState(module.Name);
                    break;
            };

            // copy default state and start state into the module state.
            CopyState(module.DefaultState, state, true);
            CopyState(module.StartState, state, true);

            return state;
        }

        private static string GetChannelName(string channelName)
        {
            // Returns the last "::" segment: "VTS::M1::Ch1" gives "Ch1", and a plain "Ch1" stays
            // as it is. A string made only of separators gives an empty array, and the indexing
            // throws.
            var splits = channelName.Split(new[] { "::" }, StringSplitOptions.RemoveEmptyEntries);
            return splits[splits.Length - 1];
        }

        private IStartStateProvider GetChannelStateProviderFromChannelOrModule(string name)
        {
            // Channels are searched before modules, so a name found as a channel is never resolved
            // to a module of the same name. Providers without a start state are treated as
            // missing. mVtsInfo must be set, or this throws.
            var channelProvider = mVtsInfo.FindChannel(name);
            if (channelProvider != null && channelProvider.StartState != null)
                return channelProvider;

            var moduleProvider = mVtsInfo.FindModule(name);
            if (moduleProvider != null && moduleProvider.StartState != null)
                return moduleProvider;

            return null;
        }

        #region sysvar provider interface

        /// <summary>
        /// Sysvar names are "namespace::name" or "VTS::namespace::name". For example
        /// "VTS::Ch1::Voltage" gives "Voltage", and so does "Ch1::Voltage". A name with a single
        /// segment throws.
        /// </summary>
        private static string GetSVName(string svName)
        {
            var splits = svName.Split(new[] { "::" }, StringSplitOptions.RemoveEmptyEntries);
            if (splits.Length == 3) return splits[2];
            return splits[1];
        }

        /// <summary>
        /// Same layout as GetSVName: "VTS::Ch1::Voltage" and "Ch1::Voltage" both give "Ch1". A
        /// different number of segments still takes index 0.
        /// </summary>
        private static string GetSVNamespace(string svName)
        {
            var splits = svName.Split(new[] { "::" }, StringSplitOptions.RemoveEmptyEntries);
            if (splits.Length == 3) return splits[1];
            return splits[0];
        }

        private object GetSysvarValueViaReflection(string sysvarName)
        {
            string propName = GetSVName(sysvarName);
            var state = GetChannelState(GetSVNamespace(sysvarName));
            if (null != state)
            {
                // first check if channel has the property (e.g. set by EstablishChannelState).
                var propInfo = state.GetType().GetProperty(propName);
                // A property without a getter falls through to UserValues.
                if (null != propInfo && propInfo.CanRead)
                    return propInfo.GetValue(state, null);

                // otherwise try if the property is in the userValues.
                if (state.UserValues.ContainsKey(propName))
                {
                    // state.UserValues must not be null here, since it is dereferenced without a
                    // check.
                    return state.UserValues[propName].GetValue();
                }
            }

            return null;
        }

        private void SetFunctionValueViaReflection(string channelName, string propertyName, object value, int index = 0)
        {
            // The target can be qualified. Unknown channels and properties that are missing or
            // read-only are ignored silently, and the public wrappers still return 0.
            var state = GetChannelState(GetChannelName(channelName));
            if (null != state)
            {
                var propInfo = state.GetType().GetProperty(propertyName);
                if (null != propInfo && propInfo.CanWrite)
                {
                    if (propInfo.PropertyType.IsArray)
                    {
                        var arr = propInfo.GetValue(state, null) as System.Collections.IList;
                        // The index is used as given, so SetThreshold and SetOutputSource pass
                        // their 1-based group straight through. Convert.ChangeType throws if the
                        // value cannot be converted, for example a non-numeric string into int.
                        arr[index] = Convert.ChangeType(value, propInfo.PropertyType.GetElementType());
                    }
                    else
                    {
                        propInfo.SetValue(state, Convert.ChangeType(value, propInfo.PropertyType), null);
                    }
                    // Every accepted function call marks the channel modified and refreshes it,
                    // offline through the event and online through the interface.
                    SetChannelStateModified(state.Name, true);
                    RequestChannelStateUpdate(state.Name);
                }
            }
        }

        private void SetSysvarValueViaReflection(string sysvarName, object value)
        {
            string propName = GetSVName(sysvarName);
            var state = GetChannelState(GetSVNamespace(sysvarName));
            bool specialHandling = false;

            if (null != state)
            {
                var propInfo = state.GetType().GetProperty(propName);
                if (null != propInfo && propInfo.CanWrite)
                {
                    // Written properties are handled fully above; everything else is stored as a
                    // user value.
                    specialHandling = true;
                    propInfo.SetValue(state, Convert.ChangeType(value, propInfo.PropertyType), null);
                    SetChannelStateModified(state.Name, true);
                    RequestChannelStateUpdate(state.Name);
                }

                if (!specialHandling)
                {
                    // no special handling, must be a custom variable.
                    SetChannelStateModified(state.Name, true);
                    if (state.UserValues.ContainsKey(propName)) state.UserValues[propName].SetValue(value);
                    else state.UserValues.Add(propName, new VTVariant(value));
                }
            }
        }

        private void SetTriggerParamsExInternal(string channelName, uint trigger,
            double minPulseWidth, double restartTime, uint preTriggers, uint restartTriggers,
            uint thresholdEventCount, uint extSettings)
        {
            var channel = GetChannelState(GetChannelName(channelName));
            // The caller has already turned the trigger into a 0-based index. A 1-based 0 wraps to
            // uint.MaxValue and is rejected here.
            if (null != channel && trigger < channel.Triggers.Count)
            {
                channel.Triggers[(int)trigger].MinPulseWidth = minPulseWidth;
                channel.Triggers[(int)trigger].RestartTime = restartTime;
                channel.Triggers[(int)trigger].PreTriggers = preTriggers;
                channel.Triggers[(int)trigger].RestartTriggers = restartTriggers;
                channel.Triggers[(int)trigger].ThresholdEventCount = thresholdEventCount;
                channel.Triggers[(int)trigger].ExtSettings = extSettings;
                SetChannelStateModified(channel.Name, true);
                RequestChannelStateUpdate(channel.Name);
            }
        }

        private void SetTriggerParamsInternal(string channelName, uint trigger, uint sourceChannel, uint edgeType)
        {
            var channel = GetChannelState(GetChannelName(channelName));
            if (null != channel && trigger < channel.Triggers.Count)
            {
                channel.Triggers[(int)trigger].SourceChannel = sourceChannel;
                channel.Triggers[(int)trigger].EdgeType = edgeType;
                SetChannelStateModified(channel.Name, true);
                RequestChannelStateUpdate(channel.Name);
            }
        }

        private void StartTriggerInternal(string channelName, uint trigger)
        {
            var channel = GetChannelState(GetChannelName(channelName));
            if (null != channel && trigger < channel.Triggers.Count)
            {
                channel.Triggers[(int)trigger].Started = true;
                SetChannelStateModified(channel.Name, true);
                RequestChannelStateUpdate(channel.Name);
            }
        }

        private void mBatchGrabber_OnAllChannelStatesReceived(object sender, EventArgs e)
        {
            // ProcessedChannels is read from the field, so mBatchGrabber must stay set until this
            // loop ends. It is cleared only afterwards.
            foreach (var channelName in mBatchGrabber.ProcessedChannels)
            {
                var state = GetChannelState(channelName);
                if (state != null)
                {
                    // set variables using offline value getter, we assume that values are now available in online mode.
                    foreach (var kv in state.UserValues)
                    {
                        // Rebuilds the three-part sysvar name, for example "VTS::Ch1::Voltage". It
                        // reads the live value through the proxy, not through this class.
                        string fullName = "VTS::" + state.Name + "::" + kv.Key;
                        // User values of any other variant type are left with their last stored
                        // value.
                        switch (kv.Value.Type)
                        {
                            case VTVariant.VTVariantType.BOOL:
                                kv.Value.SetValue(mSysvarProxy.GetSVValueBool(fullName));
                                break;
                            case VTVariant.VTVariantType.INTEGER:
                                kv.Value.SetValue(mSysvarProxy.GetSVValueInteger(fullName));
                                break;
                            case VTVariant.VTVariantType.DOUBLE:
                                kv.Value.SetValue(mSysvarProxy.GetSVValueDouble(fullName));
                                break;
                        }
                    }

                    // set not default and not disabled, we now save the full configuration including VT flags.
                    state.IsDefaultState = false;
                    state.IsStateDisabled = false;

                    SetChannelStateModified(state.Name, false);

                    var provider = GetChannelStateProviderFromChannelOrModule(channelName);
                    if (provider != null)
                    {
                        CopyState(state, provider.StartState, true);
                        provider.SaveStartState();

                        // The start state is stored both locally and in the live system, so both
                        // agree after the save.
                        if (IsOnline && null != mChannelInteface)
                            mChannelInteface.StoreCurrentStateAsStartState(channelName);
                    }
                }
            }
            
            mBatchGrabber = null;

            SingletonBase<ConfigStateProvider>.Instance.MakeConfigDirty();
            OnChannelStateChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Gets a boolean sysvar value from channel state via reflection.
        /// </summary>
        public bool GetSVValueBool(string sysvarName)
        {
            object obj = GetSysvarValueViaReflection(sysvarName);
            // A missing value reads as false.
            return obj != null && Convert.ToBoolean(obj);
        }

        /// <summary>
        /// Gets a boolean array sysvar value from channel state via reflection.
        /// </summary>
        [Obsolete("No support for boolean arrays in VTS CAPL interface.")]
        public bool[] GetSVValueBoolArray(string sysvarName)
        {
            var val = new bool[1];
            return val;
        }

        /// <summary>
        /// Gets a double sysvar value from channel state via reflection.
        /// </summary>
        public double GetSVValueDouble(string sysvarName)
        {
            object obj = GetSysvarValueViaReflection(sysvarName);
            // A missing channel or property reads as 0.0, so it cannot be told apart from a real
            // zero.
            if (null != obj) return Convert.ToDouble(obj);
            return 0.0;
        }

        /// <summary>
        /// Gets a double array sysvar value from channel state via reflection.
        /// </summary>
        [Obsolete("No support for double arrays in VTS CAPL interface.")]
        public double[] GetSVValueDoubleArray(string sysvarName)
        {
            var val = new double[1];
            return val;
        }

        /// <summary>
        /// Gets an integer sysvar value from channel state via reflection.
        /// </summary>
        public long GetSVValueInteger(string sysvarName)
        {
            object obj = GetSysvarValueViaReflection(sysvarName);
            // A missing value reads as 0. Convert.ToInt64 rounds a double property to the nearest
            // integer, with ties going to the even number.
            if (null != obj) return Convert.ToInt64(obj);
            return 0;
        }

        /// <summary>
        /// Gets an integer array sysvar value from channel state via reflection.
        /// </summary>
        [Obsolete("No support for integer arrays in VTS CAPL interface.")]
        public long[] GetSVValueIntegerArray(string sysvarName)
        {
            var val = new long[1];
            return val;
        }

        /// <summary>
        /// Sets a boolean sysvar value to channel state via reflection as feedback.
        /// </summary>
        public void SetSVValueBool(string sysvarName, bool value)
        {
            SetSysvarValueViaReflection(sysvarName, value);
        }

        /// <summary>
        /// Sets a boolean array sysvar value to channel state via reflection as feedback.
        /// </summary>
        [Obsolete("No support for boolean arrays in VTS CAPL interface.")]
        public void SetSVValueBoolArray(string sysvarName, bool[] value)
        {
            // no support for boolean sysvar arrays
        }

        /// <summary>
        /// Sets a double sysvar value to channel state via reflection as feedback.
        /// </summary>
        public void SetSVValueDouble(string sysvarName, double value)
        {
            SetSysvarValueViaReflection(sysvarName, value);
        }

        /// <summary>
        /// Sets a double array sysvar value to channel state via reflection as feedback.
        /// </summary>
        [Obsolete("No support for double arrays in VTS CAPL interface.")]
        public void SetSVValueDoubleArray(string sysvarName, double[] value)
        {
            // no support for double sysvar arrays
        }

        /// <summary>
        /// Sets an integer sysvar value to channel state via reflection as feedback.
        /// </summary>
        public void SetSVValueInteger(string sysvarName, long value)
        {
            SetSysvarValueViaReflection(sysvarName, value);
        }

        /// <summary>
        /// Sets an integer array sysvar value to channel state via reflection as feedback.
        /// </summary>
        [Obsolete("No support for integer arrays in VTS CAPL interface.")]
        public void SetSVValueIntegerArray(string sysvarName, long[] value)
        {
            // no support for integer sysvar arrays
        }

        /// <summary>
        /// Gets the data type from the corresponding channel state.
        /// </summary>
        [Obsolete("No support for getting sysvar datatype in manual gui.")]
        public int GetSVDataType(string sysvarName)
        {
            return -1;
        }

        /// <summary>
        /// Gets the minimum value of the corresponding channel state.
        /// </summary>
        [Obsolete("No support for getting sysvar range in manual gui.")]
        public double GetSVMinValue(string sysvarName)
        {
            return 0.0;
        }

        /// <summary>
        /// Gets the maximum value of the corresponding channel state.
        /// </summary>
        [Obsolete("No support for getting sysvar range in manual gui.")]
        public double GetSVMaxValue(string sysvarName)
        {
            return 0.0;
        }

        #endregion

        #region VTS Function Interface

        /// <summary>
        /// Resets the minimum and maximum measurement values like VTS_ResetMinMax.
        /// </summary>
        /// <param name="target">Virtual Module or Virtual Channel name (without VT System name) to request the information from.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int ResetMinMax(string target)
        {
            // Each wrapper returns 0 whether or not the channel or property exists, because
            // SetFunctionValueViaReflection gives no result.
            SetFunctionValueViaReflection(target, "DoResetMinMax", true);
            return 0;
        }

        /// <summary>
        /// Sets the load control timeout, like VTS_SetLoadControlTimeout.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="timeout">Duration in seconds</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetLoadControlTimeout(string target, double timeout)
        {
            SetFunctionValueViaReflection(target, "LoadControlTimeout", timeout);
            return 0;
        }

        /// <summary>
        /// Sets the load mode, like VTS_SetLoadMode.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="mode">LoadApplication.
        ///                     LOAD        Resistive attenuator mode: The channel tries to achieve 0V (e.g absorb energy).
        ///                     LASER_PULSE Laser pulse mode:          The channel pulses 12V to the transistor of the DUT.
        ///                     CURREC      Use current measurement:   The channel measures the current on the SUP+ to calculate its resistance.
        /// </param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetLoadMode(string target, int mode)
        {
            SetFunctionValueViaReflection(target, "LoadMode", mode);
            return 0;
        }

        /// <summary>
        /// Sets the minimum current measurement range, like VTS_SetMinCurrentMeasurementRange.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="range">Coarsest current measurement range (VTS_IR_100mA, VTS_IR_300mA, VTS_IR_500mA, or VTS_IR_4A for VT2004 and VT2008; all other VHubs support only VTS_IR_4A)</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetMinCurrentMeasurementRange(string target, int range)
        {
            SetFunctionValueViaReflection(target, "MinCurrentMeasurementRange", range);
            return 0;
        }

        /// <summary>
        /// Sets the measurement mode, like VTS_SetMeasurementMode
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="mode">
        ///         VTS_VOLTAGE_RESISTANCE       Voltage Resistance Mode
        ///                                         The psu tries to force a voltage and measures the current to calculate its resistance.
        ///                                         This mode uses the voltage measurement range according to the resistor value.
        ///         VTS_VOLTAGE_V1008_V1048      Voltage V1008, V1048 Mode
        ///                                         The psu tries to force a voltage and measures the current to calculate its resistance.
        ///                                         This mode uses the V1008 or V1048 voltage measurement range.
        ///         VTS_VOLTAGE_VRAW             Voltage VRAW Mode     
        ///                                         The psu tries to force a voltage and measures the current to calculate its resistance.
        ///                                         This mode uses the high voltage measurement range.
        ///         VTS_VOLTAGE_OPEN_VOLTAGE     Open Voltage Mode 
        ///                                         The psu applies no current. It just measures the voltage.
        ///         VTS_VOLTAGE_ZERO_RESISTANCE  Zero Resistance Mode 
        ///                                         The psu applies a voltage and measures the current.
        ///                                         Voltage measurement is deactivated because voltage should be zero.
        /// </param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetMeasurementMode(string target, int mode)
        {
            SetFunctionValueViaReflection(target, "MeasurementMode", mode);
            return 0;
        }

        /// <summary>
        /// Sets the impedance model, like VTS_SetImpedance
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="mode"> VTS_IMPEDANCE_RESISTANCE  VTS_IMPEDANCE_RESISTANCE means just a resistance, corresponds to the resistance sysvar. 
        ///                                                      The physical resistance is set close to the target calculated from simulated resistance.
        ///                     VTS_IMPEDANCE_PWM         VTS_IMPEDANCE_PWM means rising and falling flanks sampled with SPI clock. 
        ///                                                      The resistance over this flank becomes the pwm simulated resistance.
        ///                     VTS_IMPEDANCE_OFF         VTS_IMPEDANCE_OFF means just stopping mef control, corresponds to voltage sysvar.
        ///                                                      Control voltage needs to be set manually using sysvars.
        ///                     VTS_IMPEDANCE_REF         VTS_IMPEDANCE_REF sets reference resistance (VT2816, channel 9-16 internal). Use VTS_SetVT2816_MeasureMode(VTS_VOLTAGE_RESISTANCE) in addition.
        ///                     VTS_IMPEDANCE_WF          VTS_IMPEDANCE_WF means to apply a waveform. Setting a resistance or PWM sysvar canceles this function.
        /// </param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetImpedanceMode(string target, int mode)
        {
            SetFunctionValueViaReflection(target, "ImpedanceMode", mode);
            return 0;
        }

        /// <summary>
        /// Sets the measurement mode VT2816, like VTS_SetMeasurementMode
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="mode"> The VT2816 has two measurement chips. The first (channels 1-8) has three measurement ranges: V0100, V1008, and VRAW.
        ///                     The second (channels 9-16) has two measurement ranges: V1008 and VRAW. VTS_SetVT2816_MeasureMode tells the measurement how it has to manage the channels.					
        /// </param>
        /// <remarks>
        ///                     VTS_VOLTAGE_RESISTANCE	    The psu tries to force a voltage and measures the current to calculate its resistance. This mode uses the voltage measurement range according to the resistor value.
        ///                     VTS_VOLTAGE_V1008_V1048	    The psu tries to force a voltage and measures the current to calculate its resistance. This mode uses the V1008 or V1048 voltage measurement range.
        ///                     VTS_VOLTAGE_VRAW	        The psu tries to force a voltage and measures the current to calculate its resistance. This mode uses the high voltage measurement range.
        ///                     VTS_VOLTAGE_OPEN_VOLTAGE    The psu applies no current. It just measures the voltage.
        ///                     VTS_VOLTAGE_ZERO_RESISTANCE The psu applies a voltage and measures the current. Voltage measurement is deactivated because voltage should be zero.
        /// </remarks>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetMeasurementModeVT2816(string target, int mode)
        {
            SetFunctionValueViaReflection(target, "MeasurementMode", mode);
            return 0;
        }

        /// <summary>
        /// Sets the duration of pwm simulation measurements, like VTS_SetPWMMeasurementDuration
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="duration">Measurement duration in seconds for PWM based diagnosis.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetPWMMeasurementDuration(string target, double duration)
        {
            SetFunctionValueViaReflection(target, "PWMMeasurementDuration", duration);
            return 0;
        }

        /// <summary>
        /// Sets the PWM (SCLK) threshold in [V], like VTS_SetPWMThreshold.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="threshold">Threshold in volts.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetPWMThreshold(string target, double threshold)
        {
            SetFunctionValueViaReflection(target, "PWMThreshold", threshold);
            return 0;
        }

        /// <summary>
        /// Loads an waveform file (Resistance), like VTS_LoadWFResistance
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="fileName">Name of an existing waveform file (*.wfr) to load.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int LoadWFResistance(string target, string fileName)
        {
            SetFunctionValueViaReflection(target, "LoadedWFResistance", fileName);
            return 0;
        }

        /// <summary>
        /// Loads an waveform file (Voltage), like VTS_LoadWFVoltage
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="fileName">Name of an existing waveform file (*.wfu) to load.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int LoadWFVoltage(string target, string fileName)
        {
            SetFunctionValueViaReflection(target, "LoadedWFVoltage", fileName);
            return 0;
        }

        /// <summary>
        /// Sets the curve type, can be additive or multiplicative linearization, like VTS_SetCurveType
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="type">0 = none, 1 = factor, 2 = linear (2 ways linear offset), 3=linear (4 ways multiplicative factor) , 4=iso offset.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetCurveType(string target, int type)
        {
            SetFunctionValueViaReflection(target, "CurveType", type);
            return 0;
        }

        /// <summary>
        /// Sets the output mask like VTS_SetOutputMask.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="mask">Binary bitmask for channel to output mapping</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetOutputMask(string target, int mask)
        {
            SetFunctionValueViaReflection(target, "OutputMask", mask);
            return 0;
        }

        /// <summary>
        /// Sets the resistance high value, like VTS_SetPWMResistanceHigh
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="resistance">Resistance for high level in PWM.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetPWMResistanceHigh(string target, double resistance)
        {
            SetFunctionValueViaReflection(target, "PWMResistanceHigh", resistance);
            return 0;
        }

        /// <summary>
        /// Sets the resistance low value, like VTS_SetPWMResistanceLow
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="resistance">Resistance for low level in PWM.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetPWMResistanceLow(string target, double resistance)
        {
            SetFunctionValueViaReflection(target, "PWMResistanceLow", resistance);
            return 0;
        }

        /// <summary>
        /// Sets the resistance output low by mef driving voltage, like VTS_SetPWMVoltageLow
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="voltage">Voltage for low level in PWM.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetPWMVoltageLow(string target, double voltage)
        {
            SetFunctionValueViaReflection(target, "PWMVoltageLow", voltage);
            return 0;
        }

        /// <summary>
        /// Sets the stimulation mode, like VTS_SetStimulationMode.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="mode"> Stimulation mode (VTS_RESISTANCE_OFF, VTS_RESISTANCE_PWM, VTS_RESISTANCE_WF, 
        ///                                       VTS_MEASURE_OFF, VTS_MEASURE_PWM , VTS_MEASURE_WF or VTS_MEASURE_BITSTREAM)
        /// </param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetStimulationMode(string target, int mode)
        {
            SetFunctionValueViaReflection(target, "StimulationMode", mode);
            return 0;
        }

        /// <summary>
        /// Sets all waveform parameters like VTS_SetWFParams.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="timeIncrement">Wait time in seconds between sampling of two values</param>
        /// <param name="pause">Wait between waveform cycles in seconds.</param>
        /// <param name="numOfRepeats">Number of waveform repeats or unspecified (depends on DUT)</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetWFParams(string target, double timeIncrement, double pause, int numOfRepeats)
        {
            SetFunctionValueViaReflection(target, "WFTimeIncrement", timeIncrement);
            SetFunctionValueViaReflection(target, "WFPause", pause);
            // All three values are written one by one. Each write marks the channel modified and
            // triggers its own update request.
            SetFunctionValueViaReflection(target, "Repeats", numOfRepeats);
            return 0;
        }

        /// <summary>
        /// Sets the waveform pause like VTS_SetWFPause.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="pause">Wait between waveform cycles in seconds.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetWFPause(string target, double pause)
        {
            SetFunctionValueViaReflection(target, "WFPause", pause);
            return 0;
        }

        /// <summary>
        /// Sets the waveform timer increments like VTS_SetWFTimeIncrement.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="timeIncrement">Wait time in seconds between sampling of two values.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetWFTimeIncrement(string target, double timeIncrement)
        {
            SetFunctionValueViaReflection(target, "WFTimeIncrement", timeIncrement);
            return 0;
        }

        /// <summary>
        /// Sets the waveform start point like VTS_SetWFStartPoint.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="startPoint">Waveform start point in sampling points. Ignored for VT2810.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetWFStartPoint(string target, int startPoint)
        {
            SetFunctionValueViaReflection(target, "WFStartPoint", startPoint);
            return 0;
        }

        /// <summary>
        /// Sets the waveform start delay like VTS_SetWFStartDelay.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="startDelay">Start delay in seconds [0;1.0] for VT2810.
        ///                          Start delay in seconds [0;100E-6] (100uS) for VT2816 On VT2816;
        ///                          the hardware has a new digital mcu based waveform player.
        ///                          WFStartDelay is ignored for the VT2816 (internal synchronization instead).</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetWFStartDelay(string target, double startDelay)
        {
            SetFunctionValueViaReflection(target, "WFStartDelay", startDelay);
            return 0;
        }

        /// <summary>
        /// Sets the pwm repeats like VTS_SetPWMRepeats.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="numOfRepeats">Number of PWM repeats.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetPWMRepeats(string target, int numOfRepeats)
        {
            SetFunctionValueViaReflection(target, "Repeats", numOfRepeats);
            return 0;
        }

        /// <summary>
        /// Starts the stimulation, like VTS_StartStimulation.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int StartStimulation(string target)
        {
            SetFunctionValueViaReflection(target, "IsStimulationStarted", true);
            return 0;
        }

        /// <summary>
        /// Stops the stimulation like VTS_StopStimulation.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int StopStimulation(string target)
        {
            SetFunctionValueViaReflection(target, "IsStimulationStarted", false);
            return 0;
        }

        /// <summary>
        /// Loads an waveform file (BitStream), like VTS_LoadWFBitstream.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="fileName">Name of an existing waveform file (*.wfb) to load.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int LoadWFBitStream(string target, string fileName)
        {
            SetFunctionValueViaReflection(target, "LoadedWFBitstream", fileName);
            return 0;
        }

        /// <summary>
        /// Sets the PWM (CS=off) threshold in [V] like VTS_SetPWMVoltageHigh.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="voltage">Voltage for high level in PWM.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetPWMVoltageHigh(string target, double voltage)
        {
            SetFunctionValueViaReflection(target, "PWMVoltageHigh", voltage);
            return 0;
        }

        /// <summary>
        /// Sets the thresholds for output channel group 1 to 8, like VTS_SetThreshold1To8.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="threshold">Threshold in volts.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetThreshold1To8(string target, double threshold)
        {
            SetFunctionValueViaReflection(target, "Threshold1To8", threshold);
            return 0;
        }

        /// <summary>
        /// Sets the thresholds for output channel group 9 to 16, like VTS_SetThreshold9To16.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="threshold">Threshold in volts.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetThreshold9To16(string target, double threshold)
        {
            SetFunctionValueViaReflection(target, "Threshold9To16", threshold);
            return 0;
        }

        /// <summary>
        /// Sets the max current mode, like VTS_SetMaxCurrentMode.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="mode"> Define how to measure current if we don't have direct sensor.
        ///                     VTS_CURRENT_DIRECT	input current is measred directly
        ///                     VTS_CURRENT_SHUNT	input current is measured using a shunt resistor
        ///                     VTS_CURRENT_FACTOR	input current is calculted using internal load and factor
        /// </param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetMaxCurrentMode(string target, int mode)
        {
            SetFunctionValueViaReflection(target, "MaxCurrentMode", mode);
            return 0;
        }

        /// <summary>
        /// Sets the max current mode and factor inside compound function of simple call, like VTS_SetMaxCurrentMode.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="mode"> Define how to measure current if we don't have direct sensor.
        ///                     VTS_CURRENT_DIRECT	input current is measred directly
        ///                     VTS_CURRENT_SHUNT	input current is measured using a shunt resistor
        ///                     VTS_CURRENT_FACTOR	input current is calculted using internal load and factor
        /// </param>
        /// <param name="factor">Calculation factor for VTS_CURRENT_FACTOR mode.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetMaxCurrentMode(string target, int mode, double factor)
        {
            SetFunctionValueViaReflection(target, "MaxCurrentMode", mode);
            SetFunctionValueViaReflection(target, "MaxCurrentFactor", factor);
            return 0;
        }

        /// <summary>
        /// Sets the ref. voltage mode, like VTS_SetRefVoltageMode.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="mode"> Define how to measure voltage if we don't have direct sensor.
        ///                     VTS_VOLTAGE_DIRECT		Voltage is measured directly
        ///                     VTS_VOLTAGE_CABLE  		Voltage is calculted according to cable length and current
        ///                     VTS_VOLTAGE_FACTOR  	Voltage is calculted according to factor set and current 
        /// </param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetRefVoltageMode(string target, int mode)
        {
            SetFunctionValueViaReflection(target, "RefVoltageMode", mode);
            return 0;
        }

        /// <summary>
        /// Sets the ref. voltage mode and factor inside compound function of simple call, like VTS_SetRefVoltageMode.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="mode"> Define how to measure voltage if we don't have direct sensor.
        ///                     VTS_VOLTAGE_DIRECT		Voltage is measured directly
        ///                     VTS_VOLTAGE_CABLE  		Voltage is calculted according to cable length and current
        ///                     VTS_VOLTAGE_FACTOR  	Voltage is calculted according to factor set and current 
        /// </param>
        /// <param name="factor">Calculation factor for VTS_CURRENT_FACTOR mode.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetRefVoltageMode(string target, int mode, double factor)
        {
            SetFunctionValueViaReflection(target, "RefVoltageMode", mode);
            SetFunctionValueViaReflection(target, "RefVoltageFactor", factor);
            return 0;
        }

        /// <summary>
        /// Sets the voltage factor, forced inside compound function by mode change call, like VTS_SetRefVoltageFactor.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="factor">Calculation factor for VTS_CURRENT_FACTOR mode.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetRefVoltageFactor(string target, double factor)
        {
            SetFunctionValueViaReflection(target, "RefVoltageFactor", factor);
            return 0;
        }

        /// <summary>
        /// Sets the max. current factor, forced inside compound function by mode change call, like VTS_SetMaxCurrentFactor.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="factor">Calculation factor for VTS_CURRENT_FACTOR mode.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetMaxCurrentFactor(string target, double factor)
        {
            SetFunctionValueViaReflection(target, "MaxCurrentFactor", factor);
            return 0;
        }

        /// <summary>
        /// Sets the interconnection mode, like VTS_SetInterconnectionMode.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="mode"> Mode for interconnection or status of super channels of VT2004.
        /// 
        ///                     VTS_INTERCONNECT_OFF			    Two channels are handled independently (single channel mode) 
        ///                     VTS_INTERCONNECT_100mA_1A_MODE	    100mA,1A super channel 1-8,9-16 (all other interconnection modes are internal) 
        ///                     VTS_INTERCONNECT_300mA_MODE		    300mA super channel 1-8 
        ///                     VTS_INTERCONNECT_500mA_MODE		    500mA super channel 1-4 
        ///                     VTS_INTERCONNECT_100mA_MODE		    100mA super channel 1-8  
        ///                     VTS_INTERCONNECT_1A_MODE		    1A super channel 1-4 
        ///                     VTS_INTERCONNECT_5A_MODE            5A super channel 1-2
        ///                     VTS_INTERCONNECT_50mA_MODE          50mA super channel 1-8
        /// </param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetInterconnectionMode(string target, int mode)
        {
            SetFunctionValueViaReflection(target, "InterconnectionMode", mode);
            return 0;
        }

        /// <summary>
        /// Opens UART communication interface (VT2710), like VTS_SerialOpen.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SerialOpen(string target)
        {
            // no support for UART.
            return 0;
        }

        /// <summary>
        /// Closes UART communication interface (VT2710), like VTS_SerialClose.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SerialClose(string target)
        {
            // no support for UART.
            return 0;
        }

        /// <summary>
        /// Configures the UART communication interface (VT2710), like VTS_SerialConfigure.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="baudrate">Baudrate in bit/s, min 150 max 3000000.</param>
        /// <param name="dataBits">Count of data bits. VTS_FIVE_DATABITS(5), VTS_SIX_DATABITS(6), VTS_SEVEN_DATABITS(7) or VTS_EIGHT_DATABITS(8).</param>
        /// <param name="stopBits">Count of stop bits. VTS_ONE_STOPBIT(0), VTS_TWO_STOPBITS(1) or VTS_OPT_STOPBITS(2).</param>
        /// <param name="parity">Parity type. VTS_NO_PARITY(0), VTS_ODD_PARITY(1), VTS_EVEN_PARITY(2), VTS_MARK_PARITY(3) or VTS_SPACE_PARITY(4).</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SerialConfigure(string target, int baudrate, int dataBits, int stopBits, int parity)
        {
            // no support for UART.
            return 0;
        }

        /// <summary>
        /// Sends messages to the device over the previously configured communication interface (VT2710), like VTS_SerialSend.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="channelIndex">The VHub channel. Currently only index 0 is supported.</param>
        /// <param name="data">The data in byte to be transmitted.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SerialSend(string target, int channelIndex, byte[] data)
        {
            // no support for UART.
            return 0;
        }

        /// <summary>
        /// Sets the output current for Load Modes. Used with VTS_SetLoadMode(VTS_LOAD_LASER_PULSE). For VT2710Channel, like VTS_SetOutputRange.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="range">Current range is corersed by the VT.
        ///         VTS_OUTREC_OFF			        0_A OFF 
        ///         VTS_OUTREC_100mA	            100_mA
        ///         VTS_OUTREC_1A			        1_A 
        ///         VTS_OUTREC_5A			        5_A 
        ///         VTS_OUTREC_20A			        20_A 
        ///
        /// For VT2710Channel
        ///         VTS_OUTREC_OFF			        0_A OFF 
        ///         VTS_OUTREC_100mA	            100_mA
        ///         VTS_OUTREC_500mA	            500_mA
        ///         VTS_OUTREC_1A			        1_A 
        ///         VTS_OUTREC_2A			        2_A 
        ///         VTS_OUTREC_5A			        5_A 
        ///         VTS_OUTREC_20A			        20_A 
        /// </param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetOutputRange(string target, int range)
        {
            SetFunctionValueViaReflection(target, "OutputRange", range);
            return 0;
        }

        /// <summary>
        /// Sets the channel thresholds. The settings are taken over when applying them with VTS_SetChannelState() or VTS_SetChannelStateModule(), like VTS_SetThreshold.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="group">Number of threshold group (1..2). For VT2710: set group 1 for all threshold.</param>
        /// <param name="threshold">Threshold voltage.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetThreshold(string target, int group, double threshold)
        {
            // group is used as the array index without conversion to 0-based, and an index outside
            // the array throws.
            SetFunctionValueViaReflection(target, "Thresholds", threshold, group);
            return 0;
        }

        /// <summary>
        /// Sets the output mode, like VTS_SetOutputMode.
        /// For VT2710, the output mode is be configured per port.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="mode">Mode for output channels of VT2004.
        /// 
        ///                     VTS_OUT_OFF			                VT2710( , VT2710PIGGY) Output is off 
        ///                     VTS_CONSTANT_VOLTAGE_OUTPUT			VT2710( , VT2710PIGGY) Voltage as configured is applied 
        ///                     VTS_REFERENCE_VOLTAGE_OUTPUT		Reference voltage (currently only 5V for VT2710PIGGY and VT2710RS485) is applied 
        ///                     VTS_OUT_HIGH		                High output voltage (currently only 5V for VT2710PIGGY and VT2710RS485) is applied 
        ///                     VTS_TARGET_LOW				        Low output voltage (currently only 0V for VT2710PIGGY and VT2710RS485) is applied 
        /// </param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetOutputMode(string target, int mode)
        {
            SetFunctionValueViaReflection(target, "OutputMode", mode);
            return 0;
        }

        /// <summary>
        /// Sets the internal output source. The settings are taken over when applying them with VTS_SetChannelState() or VTS_SetChannelStateModule(), like VTS_SetOutputSource.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="group">Number of source group (1..2)</param>
        /// <param name="source">Source path to be connected to the output, like VTS_INTERNALPA_x or VTS_FUNCTIONGENERATOR_x.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetOutputSource(string target, int group, int source)
        {
            SetFunctionValueViaReflection(target, "OutputSources", source, group);
            return 0;
        }

        /// <summary>
        /// Sets the VT2004 trigger parameters, which also start the trigger system (must be called once per trigger), like VTS_SetTriggerParams.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="trigger">1 based index of the trigger to setup. For VT2004 a maximum of 16 triggers can be set.</param>
        /// <param name="sourceChannel">The trigger event source. 
        ///                             VTS_TRIGGER_CH1 or VTS_TRIGGER_CH5 for chanel 1 or chanel 5, respectively.</param>
        /// <param name="edgeType">VTS_TRIGGER_RISING   rising edge, VTS_TRIGGER_FALLING  falling edge, VTS_TRIGGER_BOTH   rising and falling edge.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetTriggerParams(string target, uint trigger, uint sourceChannel, uint edgeType)
        {
            // The public trigger number is 1-based; the internal methods take 0-based indices.
            SetTriggerParamsInternal(target, trigger - 1, sourceChannel, edgeType);
            return 0;
        }

        /// <summary>
        /// Sets the extended VT2004 trigger parameters, which also start the trigger system (must be called once per trigger), like VTS_SetTriggerParamsEx.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="trigger">1 based index of the trigger to setup. For VT2004 a maximum of 16 triggers can be set.</param>
        /// <param name="minPulseWidth">Minimum pulse width in seconds.
        ///                              For reed relays the default minimum pulse width is VTS_DEFAULT_MIN_PULSE_WIDTH_REED (1.5 msec).
        ///                              For electronic loads the default minimum pulse width is VTS_DEFAULT_MIN_PULSE_WIDTH_ELECTRONIC (0.1 msec).
        /// </param>
        /// <param name="restartTime">Minimum time in seconds before the trigger can be activated again.</param>
        /// <param name="preTriggers">The number of triggers required before the restart process begins.</param>
        /// <param name="restartTriggers">The number of triggers required to restart.</param>
        /// <param name="thresholdEventCount">The number of samples.</param>
        /// <param name="extSettings">Advanced settings for VT2004 triggers. 
        ///
        ///                             VTS_TRIGGER_USEMINPULSEWIDTH                Use minimum pulse width
        ///                             VTS_TRIGGER_USERESTARTTIME                  Use restart time
        ///                             VTS_TRIGGER_USEPRETRIGGER                   Use pre-triggers
        ///                             VTS_TRIGGER_USERESTARTTRIGGER               Use restart triggers
        ///                             VTS_TRIGGER_THRESHOLDCONTACTBOUNCECANCEL    Eliminates the bounce effect for mechanical switches
        ///                             VTS_TRIGGER_USETRIGGERLATENCYELIMINATION    For the mechanical switches under high current, there are D C motor activation scenarios where the trigger works before the switch is closed.
        /// </param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int SetTriggerParamsEx(string target, uint trigger, double minPulseWidth, double restartTime, uint preTriggers, uint restartTriggers, uint thresholdEventCount, uint extSettings)
        {
            SetTriggerParamsExInternal(target, trigger - 1, minPulseWidth, restartTime, preTriggers, restartTriggers, thresholdEventCount, extSettings);
            return 0;
        }

        /// <summary>
        /// Starts the trigger like VTS_StartTrigger.
        /// </summary>
        /// <param name="target">Virtual channel name (without VT System name) to request the information from.</param>
        /// <param name="trigger">1 based index of the trigger to setup. For VT2004 a maximum of 16 triggers can be set.</param>
        /// <returns>0 on success, -1 otherwise.</returns>
        public int StartTrigger(string target, uint trigger)
        {
            StartTriggerInternal(target, trigger - 1);
            return 0;
        }

        /// <summary>
        /// Offline, listeners get the local state. It may be null if the name is unknown, and
        /// listeners receive the null.
        /// </summary>
        public void RequestChannelStateUpdate(string target)
        {
            if (!IsOnline)
            {
                string channelName = GetChannelName(target);
                var state = GetChannelState(channelName);
                OnUpdateChannelState?.Invoke(state);
            }
            else
            {
                if (null != mChannelInteface)
                    mChannelInteface.RequestChannelStateUpdate(target);
            }
        }

        public void UpdateChannelState(IChannelState channelState)
        {
            if (null == channelState) return; // skip null

            // check if batch getter has a requster for this channel.
            if (null != mBatchGrabber) mBatchGrabber.OnChannelStateReceived(channelState.Name);

            var cs = GetChannelState(channelState.Name);
            if (cs != null)
            {
                // false keeps the local start-state flags. Live data must not change whether a
                // start state exists or is disabled.
                CopyState(channelState, cs, false);
            }
        }

        public void RequestVTSConfigUpdate()
        {
            if (null != mChannelInteface) mChannelInteface.RequestVTSConfigUpdate();
        }

        #endregion

        #region Fields

        private Dictionary<string, IChannelState> mStates;
        private readonly List<string> mModifiedChannels;
        private IChannelState mChannelStateInClipboard;

        private ISysvarProvider mSysvarProxy;
        private IVTSChannelStateInterface mChannelInteface;

        private VTSystemInfo mVtsInfo;

        private BatchGrabber mBatchGrabber;

        #endregion
    }
}
