using System;
using System.Collections.Generic;
using ZenraRo.VTSystem.ManualGUI.Sources.CodeGen.Enums;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.CodeGen
{
  /// <summary>
  /// Receives the Manual Test GUI command and saves them in a stack
  /// </summary>
  public class CommandReceiver : ICommandReceiver
  {
    #region Events

    /// <summary>
    /// Event between commands
    /// </summary>
    /// <param name="e">Eventargs</param>
    public delegate void CommandReceiverEventHandler( EventArgs e );

    /// <summary>
    /// Event is called, when a user action has been received
    /// </summary>
    public event CommandReceiverEventHandler OnCommandReceived;

    #endregion
    #region Public Fields and Properties
    /// <summary>
    /// True if there are commands to redo
    /// </summary>
    public bool CanRedo => mCommandsUndo.Count > 0;

    /// <summary>
    /// True if there are commands to undo
    /// </summary>
    public bool CanUndo => mCommands.Count > 0;

    /// <summary>
    /// Command queue
    /// </summary>
    public Stack<MGUICommand> Commands => mCommands;

    #endregion
    #region Public methods

    /// <summary>
    /// Standard constructor
    /// </summary>
    public CommandReceiver()
    {
      // Both stacks are created here and are never replaced, because the fields are readonly. This
      // keeps the Commands reference handed out to callers valid for the lifetime of the receiver.
      mCommands = new Stack<MGUICommand>();
      mCommandsUndo = new Stack<MGUICommand>();
    }

    private void AfterCommandWasReceived()
    {
      // Any new command discards the redo history, so a redo can never reapply a command on top of
      // a different sequence of actions. The event is raised after the push, so handlers already
      // see the new command on top of Commands.
      mCommandsUndo.Clear();
      OnCommandReceived?.Invoke( new EventArgs() );
    }

    /// <summary>
    /// Clears the command queue
    /// </summary>
    public void ClearCommands()
    {
      // Both stacks are cleared, so after this neither undo nor redo is possible. No event is
      // raised.
      mCommands.Clear();
      mCommandsUndo.Clear();
    }

    /// <summary>
    /// Redoes the last undo
    /// </summary>
    public void Redo()
    {
      if ( CanRedo == true )
      {
        // Redo moves the exact command object back from the undo stack, so repeated undo and redo
        // keep the same instances and their order. With nothing to redo, the call does nothing.
        mCommands.Push( mCommandsUndo.Pop() );
      }
    }

    /// <summary>
    /// Undoes the last action
    /// </summary>
    public void Undo()
    {
      if ( CanUndo == true )
      {
        // Undo does not reverse anything on the device. It only moves the newest command onto the
        // undo stack, so it drops out of Commands until it is redone. With nothing to undo, the
        // call does nothing.
        mCommandsUndo.Push( mCommands.Pop() );
      }
    }

    /// <summary>
    /// Stores the calling module, channel and flag if called via channel expression (direct calls)
    /// </summary>
    /// <param name="channelType">The channel</param>
    /// <param name="moduleType">The module</param>
    /// <param name="isChannel">True if called by channel</param>
    public void SetCallingChannelType( ChannelType channelType, ModuleType moduleType, bool isChannel )
    {
      // These values stay in effect for every command pushed afterwards, until the next call
      // replaces them. Callers therefore have to set them before recording a command, or the
      // command inherits the module and channel of the previous action.
      mCallingModuleType = moduleType;
      mCallingChannelType = channelType;
      mCalledByChannel = isChannel;
    }

    /// <summary>
    /// Stores the hint whether the value differs from devices internal value
    /// </summary>
    /// <param name="isUserValue">True if user value</param>
    public void SetUserValueHint( bool isUserValue )
    {
      // This hint is copied only into sysvar commands, and function commands never carry it. Like
      // the calling context above, it stays set until it is changed.
      mUserValueHint = isUserValue;
    }

    /// <summary>
    /// Generates the command for sysvar with bool parameters
    /// </summary>
    /// <param name="sysvarName">The full name</param>
    /// <param name="value">The value</param>
    public void SetSVValueBool( string sysvarName, bool value )
    {
      // The calling context and the user value hint are captured by value at push time, so
      // changing them later does not affect commands that were already recorded.
      mCommands.Push( new MGUICommandSysvar( sysvarName, value, mCallingModuleType, mCallingChannelType, mCalledByChannel, mUserValueHint ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Generates the command for sysvar with double parameters
    /// </summary>
    /// <param name="sysvarName">The full name</param>
    /// <param name="value">The value</param>
    public void SetSVValueDouble( string sysvarName, double value )
    {
      mCommands.Push( new MGUICommandSysvar( sysvarName, value, mCallingModuleType, mCallingChannelType, mCalledByChannel, mUserValueHint ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Generates the command for sysvar with integer parameters
    /// </summary>
    /// <param name="sysvarName">The full name</param>
    /// <param name="value">The value</param>
    public void SetSVValueInteger( string sysvarName, long value )
    {
      mCommands.Push( new MGUICommandSysvar( sysvarName, value, mCallingModuleType, mCallingChannelType, mCalledByChannel, mUserValueHint ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Generates the command for sysvar with bool array parameters
    /// </summary>
    /// <param name="sysvarName">The full name</param>
    /// <param name="value">The value</param>
    public void SetSVValueBoolArray( string sysvarName, bool[] value )
    {
      // The array reference itself is stored, not a copy, so if the caller later changes the
      // array, the recorded value changes too.
      mCommands.Push( new MGUICommandSysvar( sysvarName, value, mCallingModuleType, mCallingChannelType, mCalledByChannel, mUserValueHint ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Generates the command for sysvar with double array parameters
    /// </summary>
    /// <param name="sysvarName">The full name</param>
    /// <param name="value">The value</param>
    public void SetSVValueDoubleArray( string sysvarName, double[] value )
    {
      mCommands.Push( new MGUICommandSysvar( sysvarName, value, mCallingModuleType, mCallingChannelType, mCalledByChannel, mUserValueHint ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Generates the command for sysvar with integer array parameters
    /// </summary>
    /// <param name="sysvarName">The full name</param>
    /// <param name="value">The value</param>
    public void SetSVValueIntegerArray( string sysvarName, long[] value )
    {
      mCommands.Push( new MGUICommandSysvar( sysvarName, value, mCallingModuleType, mCallingChannelType, mCalledByChannel, mUserValueHint ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Resets the Min/Max values
    /// </summary>
    /// <param name="target">Target channel</param>
    public void ResetMinMax( string target )
    {
      // Commands that take no arguments pass null for the parameters, not an empty array, so
      // consumers of Parameters have to handle null.
      mCommands.Push( new MGUICommandFunction( "ResetMinMax", target, null, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the measurement integration time
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="intTime">Integration time value in [s]</param>
    public void SetIntegrationTime( string target, double intTime )
    {
      mCommands.Push( new MGUICommandFunction( "SetIntegrationTime", target, new object[]{ intTime }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the load control timeout
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="timeout">Timeout in [s]</param>
    public void SetLoadControlTimeout( string target, double timeout )
    {
      mCommands.Push( new MGUICommandFunction( "SetLoadControlTimeout", target, new object[]{ timeout }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the load mode
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="mode">Load control mode</param>
    public void SetLoadMode( string target, LoadMode mode )
    {
      mCommands.Push( new MGUICommandFunction( "SetLoadMode", target, new object[]{ mode }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the minimum measurement range
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="range">Current measurement range</param>
    public void SetMinCurrentMeasurementRange( string target, CurrentMeasurementRange range )
    {
      mCommands.Push( new MGUICommandFunction( "SetMinCurrentMeasurementRange", target, new object[]{ range }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the measurement mode
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="mode">Measurement mode</param>
    public void SetMeasurementMode( string target, MeasurementMode mode )
    {
      mCommands.Push( new MGUICommandFunction( "SetMeasurementMode", target, new object[]{ mode }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the impedance mode
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="mode">Impedance mode</param>
    public void SetImpedanceMode( string target, ImpedanceMode mode )
    {
      mCommands.Push( new MGUICommandFunction( "SetImpedanceMode", target, new object[]{ mode }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the measurement mode (VT2816 only)
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="mode">Measurement mode</param>
    public void SetMeasurementModeVT2816( string target, VT2816MeasurementMode mode )
    {
      // This is recorded under the same function name as SetMeasurementMode, and only the enum
      // type of the parameter tells the two apart.
      mCommands.Push( new MGUICommandFunction( "SetMeasurementMode", target, new object[]{ mode }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the PWM measurement duration
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="duration">Duration in [s]</param>
    public void SetPWMMeasurementDuration( string target, double duration )
    {
      mCommands.Push( new MGUICommandFunction( "SetPWMMeasurementDuration", target, new object[]{ duration }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the PWM threshold
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="threshold">Threshold in [V]</param>
    public void SetPWMThreshold( string target, double threshold )
    {
      mCommands.Push( new MGUICommandFunction( "SetPWMThreshold", target, new object[]{ threshold }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the transfer cycle time
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="cycletime">Cycle time in [s]</param>
    public void SetTransferCycle( string target, double cycletime )
    {
      mCommands.Push( new MGUICommandFunction( "SetTransferCycle", target, new object[]{ cycletime }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Loads the waveform file for the resistance output
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="fileName">File name</param>
    public void LoadWFResistance( string target, string fileName )
    {
      mCommands.Push( new MGUICommandFunction( "LoadWFResistance", target, new object[]{ fileName }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Loads the waveform file for the voltage output
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="fileName">File name</param>
    public void LoadWFVoltage( string target, string fileName )
    {
      mCommands.Push( new MGUICommandFunction( "LoadWFVoltage", target, new object[]{ fileName }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the waveform curve type
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="type">Curve type</param>
    public void SetCurveType( string target, CurveType type )
    {
      mCommands.Push( new MGUICommandFunction( "SetCurveType", target, new object[]{ type }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the output mask
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="mask">Output mask</param>
    public void SetOutputMask( string target, int mask )
    {
      mCommands.Push( new MGUICommandFunction( "SetOutputMask", target, new object[]{ mask }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the PWM resistance high
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="resistance">Resistance in [Ohm]</param>
    public void SetPWMResistanceHigh( string target, double resistance )
    {
      mCommands.Push( new MGUICommandFunction( "SetPWMResistanceHigh", target, new object[]{ resistance }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the PWM resistance low
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="resistance">Resistance in [Ohm]</param>
    public void SetPWMResistanceLow( string target, double resistance )
    {
      mCommands.Push( new MGUICommandFunction( "SetPWMResistanceLow", target, new object[]{ resistance }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the PWM voltage low
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="voltage">Voltage in [V]</param>
    public void SetPWMVoltageLow( string target, double voltage )
    {
      mCommands.Push( new MGUICommandFunction( "SetPWMVoltageLow", target, new object[]{ voltage }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the repeats for the waveform output
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="numOfRepeats">Repeat number</param>
    public void SetPWMRepeats( string target, int numOfRepeats )
    {
      mCommands.Push( new MGUICommandFunction( "SetPWMRepeats", target, new object[]{ numOfRepeats }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the stimulation mode
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="mode">Stimulation mode</param>
    public void SetStimulationMode( string target, StimulationMode mode )
    {
      mCommands.Push( new MGUICommandFunction( "SetStimulationMode", target, new object[]{ mode }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the waveform
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="timeIncrement">Time increment in [s]</param>
    /// <param name="pause">Pause in [s]</param>
    /// <param name="numOfRepeats">Repeat number</param>
    public void SetWFParams( string target, double timeIncrement, double pause, int numOfRepeats )
    {
      // The three values are stored in the order time increment, pause, repeats. Consumers read
      // them by position.
      mCommands.Push( new MGUICommandFunction( "SetWFParams", target, new object[]{ timeIncrement, pause, numOfRepeats }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the waveform pause
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="pause">Waveform pause in [s]</param>
    public void SetWFPause( string target, double pause )
    {
      mCommands.Push( new MGUICommandFunction( "SetWFPause", target, new object[]{ pause }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the waveform time increment
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="timeIncrement">Time increment in [s]</param>
    public void SetWFTimeIncrement( string target, double timeIncrement )
    {
      mCommands.Push( new MGUICommandFunction( "SetWFTimeIncrement", target, new object[]{ timeIncrement }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the waveform start point
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="startPoint">Start point in [Data points]</param>
    public void SetWFStartPoint( string target, int startPoint )
    {
      mCommands.Push( new MGUICommandFunction( "SetWFStartPoint", target, new object[]{ startPoint }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the waveform start delay
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="startDelay">Start delay in [s]</param>
    public void SetWFStartDelay( string target, double startDelay )
    {
      mCommands.Push( new MGUICommandFunction( "SetWFStartDelay", target, new object[]{ startDelay }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the repeats for the waveform output
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="numOfRepeats">Repeat number</param>
    public void SetWFRepeats( string target, int numOfRepeats )
    {
      mCommands.Push( new MGUICommandFunction( "SetWFRepeats", target, new object[]{ numOfRepeats }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Starts the waveform stimulation
    /// </summary>
    /// <param name="target">Target channel</param>
    public void StartStimulation( string target )
    {
      mCommands.Push( new MGUICommandFunction( "StartStimulation", target, null, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Stops the waveform stimulation
    /// </summary>
    /// <param name="target">Target channel</param>
    public void StopStimulation( string target )
    {
      mCommands.Push( new MGUICommandFunction( "StopStimulation", target, null, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Loads a bit stream file for bit stream waveforms
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="fileName">Full file path</param>
    public void LoadWFBitStream( string target, string fileName )
    {
      mCommands.Push( new MGUICommandFunction( "LoadWFBitStream", target, new object[]{ fileName }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the PWD voltage high
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="voltage">Voltage in [V]</param>
    public void SetPWMVoltageHigh( string target, double voltage )
    {
      mCommands.Push( new MGUICommandFunction( "SetPWMVoltageHigh", target, new object[]{ voltage }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the LIN module threshold 1-8
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="threshold">Threshold value 1-8 in [V]</param>
    public void SetThreshold1To8( string target, double threshold )
    {
      mCommands.Push( new MGUICommandFunction( "SetThreshold1To8", target, new object[]{ threshold }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the LIN module threshold 9-16
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="threshold">Threshold value 9-16 in [V]</param>
    public void SetThreshold9To16( string target, double threshold )
    {
      mCommands.Push( new MGUICommandFunction( "SetThreshold9To16", target, new object[]{ threshold }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the max. current mode (12V module)
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="mode">Max. current mode</param>
    public void SetMaxCurrentMode( string target, MaxCurrentMode mode )
    {
      mCommands.Push( new MGUICommandFunction( "SetMaxCurrentMode", target, new object[]{ mode }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the max. current mode (12V module)
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="mode">Max. current mode</param>
    /// <param name="factor">Max.current factor</param>
    public void SetMaxCurrentMode( string target, MaxCurrentMode mode, double factor )
    {
      // This overload records the same function name with two parameters, so consumers tell the
      // overloads apart by the parameter count.
      mCommands.Push( new MGUICommandFunction( "SetMaxCurrentMode", target, new object[]{ mode, factor }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the ref. voltage mode (12V module)
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="mode">Ref. voltage mode</param>
    public void SetRefVoltageMode( string target, RefVoltageMode mode )
    {
      mCommands.Push( new MGUICommandFunction( "SetRefVoltageMode", target, new object[]{ mode }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the ref. voltage mode (12V module)
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="mode">Ref. voltage mode</param>
    /// <param name="factor">Ref. voltage factor</param>
    public void SetRefVoltageMode( string target, RefVoltageMode mode, double factor )
    {
      // This overload records the same function name as the one-parameter version, so the
      // parameter count is the only distinguishing mark.
      mCommands.Push( new MGUICommandFunction( "SetRefVoltageMode", target, new object[]{ mode, factor }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the interconnection mode (12V module)
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="mode">Interconnection mode</param>
    public void SetInterconnectionMode( string target, InterconnectionMode mode )
    {
      mCommands.Push( new MGUICommandFunction( "SetInterconnectionMode", target, new object[]{ mode }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Stores the state (12V module)
    /// </summary>
    /// <param name="target">Target channel</param>
    public void StoreState( string target )
    {
      mCommands.Push( new MGUICommandFunction( "StoreState", target, null, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Restores the state (12V module)
    /// </summary>
    /// <param name="target">Target channel</param>
    public void RestoreState( string target )
    {
      mCommands.Push( new MGUICommandFunction( "RestoreState", target, null, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the ref. voltage factor (12V module)
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="factor">Ref. voltage factor</param>
    public void SetRefVoltageFactor( string target, double factor )
    {
      mCommands.Push( new MGUICommandFunction( "SetRefVoltageFactor", target, new object[]{ factor }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the max. current factor (12V module)
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="factor">Max.current factor</param>
    public void SetMaxCurrentFactor( string target, double factor )
    {
      mCommands.Push( new MGUICommandFunction( "SetMaxCurrentFactor", target, new object[]{ factor }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Opens the serial
    /// </summary>
    /// <param name="target">Target channel</param>
    public void SerialOpen( string target )
    {
      mCommands.Push( new MGUICommandFunction( "SerialOpen", target, null, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Closes the serial
    /// </summary>
    /// <param name="target">Target channel</param>
    public void SerialClose( string target )
    {
      mCommands.Push( new MGUICommandFunction( "SerialClose", target, null, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Configures serial
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="baudrate">Baudrate</param>
    /// <param name="dataBits">Data bits</param>
    /// <param name="stopBits">Stop bits</param>
    /// <param name="parity">Parity</param>
    public void SerialConfigure( string target, BaudRate baudrate, DataBits dataBits, StopBits stopBits, Parity parity )
    {
      // The parameter order is baud rate, data bits, stop bits, then parity. Consumers read the
      // values by position, so this order must be kept.
      mCommands.Push( new MGUICommandFunction( "SerialConfigure", target, new object[]{ baudrate, dataBits, stopBits, parity }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sends the serial string
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="channelIndex">Channel Index, not used</param>
    /// <param name="data">string / bytes to send</param>
    public void SerialSend( string target, int channelIndex, byte[] data )
    {
      // The bytes are turned into text with ASCII before they are stored, so the command records a
      // string rather than the byte array. Bytes above 127 do not survive this round trip, and
      // channelIndex is not stored at all.
      var encoding = new System.Text.ASCIIEncoding();
      string text = encoding.GetString( data );
      // The text is stored as the only parameter, so SerialSend commands carry a string even
      // though the caller passed bytes.
      mCommands.Push( new MGUICommandFunction( "SerialSend", target, new object[]{ text }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the VT2848T output source
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="group">Output source group</param>
    /// <param name="outputSource">Output source</param>
    public void SetOutputSource( string target, VT2848TOutputSourceGroups group, OutputSource outputSource )
    {
      mCommands.Push( new MGUICommandFunction( "SetOutputSource", target, new object[]{ group, outputSource }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the VT2848T output mode
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="outputMode">Output mode</param>
    public void SetOutputMode( string target, VT2848OutputMode outputMode )
    {
      mCommands.Push( new MGUICommandFunction( "SetOutputMode", target, new object[]{ outputMode }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the VT2848T threshold
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="group">VT2848T threshold group</param>
    /// <param name="threshold">Threshold in [V]</param>
    public void SetThreshold( string target, VT2848ThresholdGroups group, double threshold )
    {
      mCommands.Push( new MGUICommandFunction( "SetThreshold", target, new object[]{ group, threshold }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the VT2848T output range
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="outputRange">Output range</param>
    public void SetOutputRange( string target, OutputRange outputRange )
    {
      mCommands.Push( new MGUICommandFunction( "SetOutputRange", target, new object[]{ outputRange }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the VT2848T trigger param
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="trigger">Trigger</param>
    /// <param name="sourceChannel">Trigger source channel</param>
    /// <param name="edgeType">Edge type</param>
    public void SetTriggerParams( string target, Triggers trigger, TriggerSourceChannels sourceChannel, TriggerEdgeType edgeType )
    {
      mCommands.Push( new MGUICommandFunction( "SetTriggerParams", target, new object[]{ trigger, sourceChannel, edgeType }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Sets the VT2848T trigger param extended
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="trigger">Trigger</param>
    /// <param name="minPulseWidth">Min. pulse width in [s]</param>
    /// <param name="restartTime">Restart time in [s]</param>
    /// <param name="preTriggers">Pre trigger number in [events]</param>
    /// <param name="restartTriggers">Restart trigger number in [events]</param>
    /// <param name="thresholdEventCount">Threshold event count in [events]</param>
    /// <param name="extSettings">Trigger type bitmask Bit0: Hysteresis, Bit1: Glitch filter</param>
    public void SetTriggerParamsEx( string target, Triggers trigger, double minPulseWidth, double restartTime, uint preTriggers, uint restartTriggers, uint thresholdEventCount, TriggerType extSettings )
    {
      // The parameters are stored in signature order, and the generated call depends on that
      // order.
      mCommands.Push( new MGUICommandFunction( "SetTriggerParamsEx", target, new object[]{ trigger, minPulseWidth, restartTime, preTriggers, restartTriggers, thresholdEventCount, extSettings }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    /// <summary>
    /// Starts the VT2848T trigger
    /// </summary>
    /// <param name="target">Target channel</param>
    /// <param name="trigger">Trigger</param>
    public void StartTrigger( string target, Triggers trigger )
    {
      mCommands.Push( new MGUICommandFunction( "StartTrigger", target, new object[]{ trigger }, mCallingModuleType, mCallingChannelType, mCalledByChannel ) );
      AfterCommandWasReceived();
    }

    #endregion
    #region Private fields
    /// <summary>
    /// These fields hold the calling context that the setters apply to the next pushed command.
    /// They start at their default values until the first call to SetCallingChannelType.
    /// </summary>
    private bool mCalledByChannel;
    private ChannelType mCallingChannelType;
    private ModuleType mCallingModuleType;
    private bool mUserValueHint;

    /// <summary>
    /// The newest command is on top of the stack, so enumerating Commands yields the actions in
    /// reverse order of entry.
    /// </summary>
    private readonly Stack<MGUICommand> mCommands;
    private readonly Stack<MGUICommand> mCommandsUndo;
    #endregion
  }

  /// <summary>
  /// Manual Test GUI command base class
  /// </summary>
  public abstract class MGUICommand
  {
  }

  #region Derived classes
  /// <summary>
  /// Manual Test GUI command containing a CAPL function call
  /// </summary>
  public class MGUICommandFunction : MGUICommand
  {
    private readonly bool mCalledByChannel;
    private readonly ChannelType mCallingChannelType;
    private readonly ModuleType mCallingModuleType;

    private readonly string mFunctionName;
    /// <summary>
    /// The parameters array is kept as passed and is exposed through the Parameters property
    /// without a copy.
    /// </summary>
    private readonly object[] mParameters;
    private readonly string mTarget;

    #region Properties Properties
    /// <summary>
    /// Flag, that indicates whether the command was called by channel expression or not
    /// </summary>
    public bool CalledByChannel => mCalledByChannel;

    /// <summary>
    /// The calling channel type. If (ChannelType == First, Second, Third) and CalledByChannel = true, the command is prefixed by "C.". If (ChannelType == First) and CalledByChannel = false, the command is prefixed by "C1.".
    /// E.g. "VTS::Device::C2.SetImpedanceMode(1)" "VTS::Device::C.SetImpedanceMode(1)" or "VTS::Device::C3.SetImpedanceMode(1)"
    /// </summary>
    public ChannelType CallingChannelType => mCallingChannelType;

    /// <summary>
    /// The calling module type. If (ModuleType == First, Second, Third) and CalledByChannel = true, the command is prefixed by "M1.". If (ModuleType == First) and CalledByChannel = false, the command is prefixed by "M1.".
    /// E.g. "VTS::Device::M2.SetImpedanceMode(1)" "VTS::Device::M1.SetImpedanceMode(1)" or "VTS::Device::M3.SetImpedanceMode(1)"
    /// </summary>
    public ModuleType CallingModuleType => mCallingModuleType;

    /// <summary>
    /// The function name
    /// </summary>
    public string FunctionName => mFunctionName;

    /// <summary>
    /// The function parameters
    /// </summary>
    public object[] Parameters => mParameters;

    /// <summary>
    /// The target channel
    /// </summary>
    public string Target => mTarget;

    #endregion
    #region Public methods

    /// <summary>
    /// Standard constructor
    /// </summary>
    /// <param name="functionName">Function name</param>
    /// <param name="target">Target</param>
    /// <param name="parameters">Parameters for function call</param>
    /// <param name="moduleType">The module type</param>
    /// <param name="channelType">The channel type</param>
    /// <param name="calledByChannel">Flag, that indicates whether the command was called by channel expression or not</param>
    public MGUICommandFunction( string functionName, string target, object[] parameters, ModuleType moduleType, ChannelType channelType, bool calledByChannel )
    {
      mFunctionName = functionName;
      mTarget = target;
      // A target without the "VTS::" prefix gets it added here, so every stored target starts with
      // "VTS::" whatever form the caller passed. For example, "Device::C1" becomes
      // "VTS::Device::C1", while "VTS::Device::C1" stays unchanged. A null target throws here,
      // before the command is ever pushed.
      if ( mTarget.StartsWith( "VTS::" ) == false )
      {
        mTarget = "VTS::" + mTarget;
      }
      mParameters = parameters;
      mCalledByChannel = calledByChannel;
      mCallingChannelType = channelType;
      mCallingModuleType = moduleType;
    }

    #endregion
  }

  /// <summary>
  /// Manual Test GUI command containing a sysvar value
  /// </summary>
  public class MGUICommandSysvar : MGUICommand
  {
    #region Properties

    /// <summary>
    /// Flag, that indicates whether the command was called by channel expression or not
    /// </summary>
    public bool CalledByChannel { get; private set; }

    /// <summary>
    /// The calling channel type. If (ChannelType == First, Second, Third) and CalledByChannel = true, the command is prefixed by "C.". If (ChannelType == First) and CalledByChannel = false, the command is prefixed by "C1.".
    /// E.g. "VTS::Device::C2.SetImpedanceMode(1)" "VTS::Device::C.SetImpedanceMode(1)" or "VTS::Device::C3.SetImpedanceMode(1)"
    /// </summary>
    public ChannelType CallingChannelType { get; private set; }

    /// <summary>
    /// The calling module type. If (ModuleType == First, Second, Third) and CalledByChannel = true, the command is prefixed by "M1.". If (ModuleType == First) and CalledByChannel = false, the command is prefixed by "M1.".
    /// E.g. "VTS::Device::M2.SetImpedanceMode(1)" "VTS::Device::M1.SetImpedanceMode(1)" or "VTS::Device::M3.SetImpedanceMode(1)"
    /// </summary>
    public ModuleType CallingModuleType { get; private set; }

    /// <summary>
    /// Flag, that indicates whether the value is the user value or the readback value from device
    /// </summary>
    public bool IsUserValue { get; private set; }

    /// <summary>
    /// The sysvar name
    /// </summary>
    public string Name { get; private set; }

    /// <summary>
    /// The sysvar value
    /// </summary>
    public object Value { get; private set; }

    #endregion
    #region Public methods

    /// <summary>
    /// Standard constructor
    /// </summary>
    /// <param name="svname">The sysvar name</param>
    /// <param name="value">The value</param>
    /// <param name="moduleType">The module type</param>
    /// <param name="channelType">The channel type</param>
    /// <param name="calledByChannel">Flag, that indicates whether the command was called by channel expression or not</param>
    /// <param name="isUserValue">Flag, that indicates whether the value is the user value or the readback value from device</param>
    public MGUICommandSysvar( string svname, bool value, ModuleType moduleType, ChannelType channelType, bool calledByChannel, bool isUserValue )
    {
      Name = svname;
      // The value is boxed into an object. Consumers find its type again by looking at the runtime
      // type of Value.
      Value = value;
      CalledByChannel = calledByChannel;
      CallingChannelType = channelType;
      CallingModuleType = moduleType;
      IsUserValue = isUserValue;
    }

    /// <summary>
    /// Standard constructor
    /// </summary>
    /// <param name="svname">The sysvar name</param>
    /// <param name="value">The value</param>
    /// <param name="moduleType">The module type</param>
    /// <param name="channelType">The channel type</param>
    /// <param name="calledByChannel">Flag, that indicates whether the command was called by channel expression or not</param>
    /// <param name="isUserValue">Flag, that indicates whether the value is the user value or the readback value from device</param>
    public MGUICommandSysvar( string svname, double value, ModuleType moduleType, ChannelType channelType, bool calledByChannel, bool isUserValue )
    {
      Name = svname;
      Value = value;
      CalledByChannel = calledByChannel;
      CallingChannelType = channelType;
      CallingModuleType = moduleType;
      IsUserValue = isUserValue;
    }

    /// <summary>
    /// Standard constructor
    /// </summary>
    /// <param name="svname">The sysvar name</param>
    /// <param name="value">The value</param>
    /// <param name="moduleType">The module type</param>
    /// <param name="channelType">The channel type</param>
    /// <param name="calledByChannel">Flag, that indicates whether the command was called by channel expression or not</param>
    /// <param name="isUserValue">Flag, that indicates whether the value is the user value or the readback value from device</param>
    public MGUICommandSysvar( string svname, long value, ModuleType moduleType, ChannelType channelType, bool calledByChannel, bool isUserValue )
    {
      Name = svname;
      Value = value;
      CalledByChannel = calledByChannel;
      CallingChannelType = channelType;
      CallingModuleType = moduleType;
      IsUserValue = isUserValue;
    }

    /// <summary>
    /// Standard constructor
    /// </summary>
    /// <param name="svname">The sysvar name</param>
    /// <param name="value">The value</param>
    /// <param name="moduleType">The module type</param>
    /// <param name="channelType">The channel type</param>
    /// <param name="calledByChannel">Flag, that indicates whether the command was called by channel expression or not</param>
    /// <param name="isUserValue">Flag, that indicates whether the value is the user value or the readback value from device</param>
    public MGUICommandSysvar( string svname, bool[] value, ModuleType moduleType, ChannelType channelType, bool calledByChannel, bool isUserValue )
    {
      Name = svname;
      Value = value;
      CalledByChannel = calledByChannel;
      CallingChannelType = channelType;
      CallingModuleType = moduleType;
      IsUserValue = isUserValue;
    }

    /// <summary>
    /// Standard constructor
    /// </summary>
    /// <param name="svname">The sysvar name</param>
    /// <param name="value">The value</param>
    /// <param name="moduleType">The module type</param>
    /// <param name="channelType">The channel type</param>
    /// <param name="calledByChannel">Flag, that indicates whether the command was called by channel expression or not</param>
    /// <param name="isUserValue">Flag, that indicates whether the value is the user value or the readback value from device</param>
    public MGUICommandSysvar( string svname, double[] value, ModuleType moduleType, ChannelType channelType, bool calledByChannel, bool isUserValue )
    {
      Name = svname;
      Value = value;
      CalledByChannel = calledByChannel;
      CallingChannelType = channelType;
      CallingModuleType = moduleType;
      IsUserValue = isUserValue;
    }

    /// <summary>
    /// Standard constructor
    /// </summary>
    /// <param name="svname">The sysvar name</param>
    /// <param name="value">The value</param>
    /// <param name="moduleType">The module type</param>
    /// <param name="channelType">The channel type</param>
    /// <param name="calledByChannel">Flag, that indicates whether the command was called by channel expression or not</param>
    /// <param name="isUserValue">Flag, that indicates whether the value is the user value or the readback value from device</param>
    public MGUICommandSysvar( string svname, long[] value, ModuleType moduleType, ChannelType channelType, bool calledByChannel, bool isUserValue )
    {
      Name = svname;
      Value = value;
      CalledByChannel = calledByChannel;
      CallingChannelType = channelType;
      CallingModuleType = moduleType;
      IsUserValue = isUserValue;
    }

    #endregion
  }
  #endregion
}
