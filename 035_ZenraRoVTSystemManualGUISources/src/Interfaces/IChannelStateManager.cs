using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.SensorInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Interfaces
{
    /// <summary>
    /// This interface provides the necessary methods to control the 
    /// VT-System channels from the GUI.
    /// </summary>
    public interface IChannelStateManager
    {
        /// <summary>
        /// Event to notify that the VT-System changed.
        /// </summary>
        event EventHandler OnChannelStateChanged;

        /// <summary>
        /// Can be called to check if a set of targets have their default states.
        /// </summary>
        /// <param name="targets">List of the targets to query.</param>
        /// <returns>Returns true if each channel in the list has a default state.</returns>
        bool CanApplyDefaultStates(List<string> targets);

        /// <summary>
        /// Can be called to check if the start states can be applied to a set of targets.
        /// </summary>
        /// <param name="targets">List of the targets to query.</param>
        /// <returns>Returns true if the start states can be applied.</returns>
        bool CanApplyStartStates(List<string> targets);

        /// <summary>
        /// Can be called to check if a set of channels either stored a start state or are default.
        /// As defaults cannot be deleted, the checks takes this into account.
        /// </summary>
        /// <param name="targets">List of the targets to query.</param>
        /// <returns>Returns true if each channel in the list has a start state.</returns>
        bool CanDeleteStartStates(List<string> targets);

        /// <summary>
        /// Checks if a given set of channels can have a state pasted on them from an internal clipboard.
        /// </summary>
        /// <param name="targets">List of the targets to query.</param>
        /// <returns>Returns true if the targets can be pasted.</returns>
        bool CanPasteChannelState(List<string> targets);

        /// <summary>
        /// Can be called to check if the states of a set of targets can be saved.
        /// </summary>
        /// <param name="targets">List of the targets to query.</param>
        /// <returns>Returns true if the states can be saved.</returns>
        bool CanSaveChannelStates(List<string> targets);

        /// <summary>
        /// Copies the current state of the chosen target.
        /// </summary>
        /// <param name="channelName">Name of the target to save the state.</param>
        void CopyChannelState(string channelName);

        /// <summary>
        /// To be used to apply the default state to the targets. 
        /// </summary>
        /// <param name="targets">List of the targets to query.</param>
        void ApplyDefaultStates(List<string> targets);

        /// <summary>
        /// Can be called to apply the start states to all given targets.
        /// </summary>
        /// <param name="targets">List of the targets to query.</param>
        void ApplyStartStates(List<string> targets);

        /// <summary>
        /// Deletes start states for all given targets.
        /// </summary>
        /// <param name="targets">List of the targets to query.</param>
        void DeleteStartStates(List<string> targets);

        /// <summary>
        /// Cleanup resources.
        /// </summary>
        void Dispose();

        /// <summary>
        /// Returns the current state of the queried target.
        /// </summary>
        /// <param name="channelName">Target to query.</param>
        /// <returns>Returns the current state of the specified target or null.</returns>
        IChannelState GetChannelState(string channelName);

        /// <summary>
        /// Finds out how many states are in a given selection that are disabled.
        /// </summary>
        /// <param name="channels">List of the targets to query.</param>
        /// <returns>Returns the number of disabled states.</returns>
        int GetNumDisabledStatesInSelection(List<string> channels);

        /// <summary>
        /// Finds out how many states are in a given selection that are enabled.
        /// </summary>
        /// <param name="channels">List of the targets to query.</param>
        /// <returns>Returns the number of enabled states.</returns>
        int GetNumEnabledStatesInSelection(List<string> channels);

        /// <summary>
        /// Reads the data type of a given sysvar.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <returns>Returns the sysvar type.</returns>
        int GetSVDataType(string sysvarName);

        /// <summary>
        /// Reads the maximum value of a sysvar.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <returns>Returns the sysvar maximum.</returns>
        double GetSVMaxValue(string sysvarName);

        /// <summary>
        /// Reads the minimum value of a sysvar.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <returns>Returns the sysvar minimum.</returns>
        double GetSVMinValue(string sysvarName);

        /// <summary>
        /// Reads a boolean sysvar.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <returns>Returns the boolean sysvar.</returns>
        bool GetSVValueBool(string sysvarName);

        /// <summary>
        /// Reads an array of boolean sysvars.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <returns>Returns the sysvar array.</returns>
        bool[] GetSVValueBoolArray(string sysvarName);

        /// <summary>
        /// Reads a double-typed sysvar.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <returns>Returns the sysvar value.</returns>
        double GetSVValueDouble(string sysvarName);

        /// <summary>
        /// Reads the array of a double-typed sysvars.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <returns>Returns the sysvar array.</returns>
        double[] GetSVValueDoubleArray(string sysvarName);

        /// <summary>
        /// Reads an integer-typed sysvar.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <returns>Returns the sysvar value.</returns>
        long GetSVValueInteger(string sysvarName);

        /// <summary>
        /// Reads an array of integer-typed sysvars.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <returns>Returns the sysvar array.</returns>
        long[] GetSVValueIntegerArray(string sysvarName);

        /// <summary>
        /// Gets or sets whether the channel states are online.
        /// </summary>
        bool IsOnline
        {
            // This is settable, so the manager can be switched between online and offline by
            // callers.
            get; set;
        }

        /// <summary>
        /// For the given target, a flag is returned wether she has been modified or not.
        /// </summary>
        /// <param name="channelName">Of the target to query.</param>
        /// <returns>Returns the modified state as a flag.</returns>
        bool IsChannelStateModified(string channelName);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="fileName">Filename of the config file.</param>
        /// <returns>Error code</returns>
        int LoadWFBitStream(string target, string fileName);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="fileName">Filename of the config file.</param>
        /// <returns>Error code</returns>
        int LoadWFResistance(string target, string fileName);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="fileName">Filename of the config file.</param>
        /// <returns>Error code</returns>
        int LoadWFVoltage(string target, string fileName);

        /// <summary>
        /// Pastes a clipboard channel state to all given targets.
        /// </summary>
        /// <param name="targets">Name of the targets to call the function on.</param>
        void PasteChannelState(List<string> targets);

        /// <summary>
        /// Requests the current state of a target.
        /// </summary>
        /// <param name="target">Name of the target.</param>
        void RequestChannelStateUpdate(string target);

        /// <summary>
        /// Request the VTS configuration.
        /// </summary>
        void RequestVTSConfigUpdate();

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <returns>Error code</returns>
        int ResetMinMax(string target);

        /// <summary>
        /// Resets the triggered flags.
        /// </summary>
        /// <param name="channelName">Target name</param>
        /// <param name="trigger">Trigger index</param>
        void ResetTriggerStartedFlag(string channelName, uint trigger);
 
        /// <summary>
        /// Applies the changed states.
        /// </summary>
        /// <param name="targets">List of the targets to query.</param>
        void SaveStates(List<string> targets);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <returns>Error code</returns>
        int SerialClose(string target);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="baudrate">SBaudrate</param>
        /// <param name="dataBits">Amount of data bits</param>
        /// <param name="stopBits">Amount of stop bits</param>
        /// <param name="parity">Parity</param>
        /// <returns>Error code</returns>
        int SerialConfigure(string target, int baudrate, int dataBits,
            int stopBits, int parity);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <returns>Error code</returns>
        int SerialOpen(string target);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="channelIndex">Channel on which to send</param>
        /// <param name="data">Data to transmit</param>
        /// <returns>Error code</returns>
        int SerialSend(string target, int channelIndex, byte[] data);

        /// <summary>
        /// For the given target, a flag is chosen wether she should be modified or not.
        /// </summary>
        /// <param name="channelName">Of the target to query.</param>
        /// <param name="modified">State to set.</param>
        void SetChannelStateModified(string channelName, bool modified);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="type">Value to set</param>
        /// <returns>Error code</returns>
        int SetCurveType(string target, int type);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="mode">Value to set</param>
        /// <returns>Error code</returns>
        int SetImpedanceMode(string target, int mode);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="mode">Value to set</param>
        /// <returns>Error code</returns>
        int SetInterconnectionMode(string target, int mode);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="timeout">Value to set</param>
        /// <returns>Error code</returns>
        int SetLoadControlTimeout(string target, double timeout);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="mode">Value to set</param>
        /// <returns>Error code</returns>
        int SetLoadMode(string target, int mode);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="factor">Value to set</param>
        /// <returns>Error code</returns>
        int SetMaxCurrentFactor(string target, double factor);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="mode">Value to set</param>
        /// <returns>Error code</returns>
        int SetMaxCurrentMode(string target, int mode);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="mode">Value to set</param>
        /// <param name="factor">Value to set</param>
        /// <returns>Error code</returns>
        int SetMaxCurrentMode(string target, int mode, double factor);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="mode">Value to set</param>
        /// <returns>Error code</returns>
        int SetMeasurementMode(string target, int mode);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="mode">Value to set</param>
        /// <returns>Error code</returns>
        int SetMeasurementModeVT2816(string target, int mode);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="range">Value to set</param>
        /// <returns>Error code</returns>
        int SetMinCurrentMeasurementRange(string target, int range);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="mask">Value to set</param>
        /// <returns>Error code</returns>
        int SetOutputMask(string target, int mask);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="mode">Value to set</param>
        /// <returns>Error code</returns>
        int SetOutputMode(string target, int mode);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="range">Value to set</param>
        /// <returns>Error code</returns>
        int SetOutputRange(string target, int range);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="group">Group to apply on</param>
        /// <param name="source">Value to set</param>
        /// <returns>Error code</returns>
        int SetOutputSource(string target, int group, int source);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="duration">Value to set</param>
        /// <returns>Error code</returns>
        int SetPWMMeasurementDuration(string target, double duration);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="numOfRepeats">Value to set</param>
        /// <returns>Error code</returns>
        int SetPWMRepeats(string target, int numOfRepeats);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="resistance">Value to set</param>
        /// <returns>Error code</returns>
        int SetPWMResistanceHigh(string target, double resistance);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="resistance">Value to set</param>
        /// <returns>Error code</returns>
        int SetPWMResistanceLow(string target, double resistance);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="threshold">Value to set</param>
        /// <returns>Error code</returns>
        int SetPWMThreshold(string target, double threshold);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="voltage">Value to set</param>
        /// <returns>Error code</returns>
        int SetPWMVoltageHigh(string target, double voltage);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="voltage">Value to set</param>
        /// <returns>Error code</returns>
        int SetPWMVoltageLow(string target, double voltage);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="factor">Value to set</param>
        /// <returns>Error code</returns>
        int SetRefVoltageFactor(string target, double factor);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="mode">Value to set</param>
        /// <returns>Error code</returns>
        int SetRefVoltageMode(string target, int mode);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="mode">Value to set</param>
        /// <param name="factor">Value to set</param>
        /// <returns>Error code</returns>
        int SetRefVoltageMode(string target, int mode, double factor);

        /// <summary>
        /// Sets a boolean sysvar.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <param name="value">Value to set</param>
        void SetSVValueBool(string sysvarName, bool value);

        /// <summary>
        /// Sets an array of boolean sysvars.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <param name="value">Value array to set</param>
        void SetSVValueBoolArray(string sysvarName, bool[] value);

        /// <summary>
        /// Sets a double-typed sysvar.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <param name="value">Value to set</param>
        void SetSVValueDouble(string sysvarName, double value);

        /// <summary>
        /// Sets an array of double-typed sysvars.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <param name="value">Value array to set</param>
        void SetSVValueDoubleArray(string sysvarName, double[] value);

        /// <summary>
        /// Sets an integer-typed sysvar.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <param name="value">Value to set</param>
        void SetSVValueInteger(string sysvarName, long value);

        /// <summary>
        /// Sets an array of integer-typed sysvars.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <param name="value">Value array to set</param>
        void SetSVValueIntegerArray(string sysvarName, long[] value);

        /// <summary>
        /// Sets the states of the given targets to enabled or disabled states.
        /// </summary>
        /// <param name="targets">List of the targets to query.</param>
        /// <param name="enabled">Bolean enabled flag</param>
        void SetStatesEnabled(List<string> targets, bool enabled);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="mode">Value to set</param>
        /// <returns>Error code</returns>
        int SetStimulationMode(string target, int mode);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="group">Group to apply on</param>
        /// <param name="threshold">Value to set</param>
        /// <returns>Error code</returns>
        int SetThreshold(string target, int group, double threshold);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="threshold">Value to set</param>
        /// <returns>Error code</returns>
        int SetThreshold1To8(string target, double threshold);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="threshold">Value to set</param>
        /// <returns>Error code</returns>
        int SetThreshold9To16(string target, double threshold);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="trigger">Trigger to manipulate</param>
        /// <param name="sourceChannel">Channel to apply on</param>
        /// <param name="edgeType">edge type to edge on</param>
        /// <returns>Error code</returns>
        int SetTriggerParams(string target, uint trigger, uint sourceChannel, uint edgeType);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="trigger">Trigger to manipulate</param>
        /// <param name="minPulseWidth">Minimum pulse width</param>
        /// <param name="restartTime">Restart</param>
        /// <param name="preTriggers">Pre trigger flag</param>
        /// <param name="restartTriggers">Restart flag</param>
        /// <param name="thresholdEventCount">Threshold flag</param>
        /// <param name="extSettings">Extended settings</param>
        /// <returns>Error code</returns>
        int SetTriggerParamsEx(string target, uint trigger, double minPulseWidth,
            double restartTime, uint preTriggers, uint restartTriggers,
            uint thresholdEventCount, uint extSettings);


        /// <summary>
        /// Used to set the VTS info that the current channel states belong to.
        /// </summary>
        /// <param name="newSystemInfo">The VTS info.</param>
        void SetVTSInfo(VTSystemInfo newSystemInfo);

        /// <summary>
        /// Used to set the interfaces to handle the VTS functions and the sysvars.
        /// </summary>
        /// <param name="chInterface">Interface with the channel state functions.</param>
        /// <param name="sysvarProxy">Interface to the VTS sysvars.</param>
        void SetVTSInterfaces(IVTSChannelStateInterface chInterface, ISysvarProvider sysvarProxy);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="timeIncrement">Value to set</param>
        /// <param name="pause">Value to set</param>
        /// <param name="numOfRepeats">Value to set</param>
        /// <returns>Error code</returns>
        int SetWFParams(string target, double timeIncrement, double pause, int numOfRepeats);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="pause">Value to set</param>
        /// <returns>Error code</returns>
        int SetWFPause(string target, double pause);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="startDelay">Value to set</param>
        /// <returns>Error code</returns>
        int SetWFStartDelay(string target, double startDelay);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="startPoint">Value to set</param>
        /// <returns>Error code</returns>
        int SetWFStartPoint(string target, int startPoint);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="timeIncrement">Value to set</param>
        /// <returns>Error code</returns>
        int SetWFTimeIncrement(string target, double timeIncrement);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <returns>Error code</returns>
        int StartStimulation(string target);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <param name="trigger">Trigger to use</param>
        /// <returns>Error code</returns>
        int StartTrigger(string target, uint trigger);

        /// <summary>
        /// Calls the VTS function with the same name.
        /// </summary>
        /// <param name="target">Name of the target to call the function on.</param>
        /// <returns>Error code</returns>
        int StopStimulation(string target);

        /// <summary>
        /// Used to update the internal channel state.
        /// </summary>
        /// <param name="channelState">Channels state that replaces the old one.</param>
        void UpdateChannelState(IChannelState channelState);
    }

}
