/*
 * Defines plain state holders for hardware channels and modules. A shared base class holds the
 * name, the default and disabled flags, user values and triggers. Per-hardware subclasses add
 * typed properties. ChannelStateSysvarProvider finds values by reflection over the public
 * properties of the runtime type, so each property name here is a sysvar name ending a read can
 * resolve to. Renaming a property changes which sysvar names resolve.
 */
using System.Collections.Generic;
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.ChannelStates
{
    /// <summary>
    /// Base members are public properties too, so sysvar reads can resolve IsDefaultState and
    /// IsStateDisabled on any state.
    /// </summary>
    public class VTChannelState : IChannelState
    {
        /// <summary>
        /// Both collections start empty, so callers can add user values and triggers without null
        /// checks.
        /// </summary>
        public VTChannelState(string name)
        {
            Name = name;
            IsDefaultState = true;
            IsStateDisabled = false;
            UserValues = new Dictionary<string, VTVariant>();
            Triggers = new List<IVTSTriggerState>();
        }

        #region set by VTSManager
        /// <summary>
        /// Returns full name including namespace
        /// </summary>
        public string Name { get; set; }

        public bool IsDefaultState { get; set; }

        public bool IsStateDisabled { get; set; }

        /// <summary>
        /// Returns the sysvar name and its value.
        /// </summary>
        public Dictionary<string, VTVariant> UserValues { get; set; }

        /// <summary>
        /// Returns all triggers defined for this state.
        /// </summary>
        public List<IVTSTriggerState> Triggers { get; set; }
        #endregion
    }

    /// <summary>
    /// Adds no members; it differs from the base only by its type and the interface it implements.
    /// </summary>
    public class VT2832ModuleState : VTChannelState, IVT2832ModuleState
    {
        public VT2832ModuleState(string name) : base(name)
        {
        }
    }

    /// <summary>
    /// The bool properties here can be read through GetSVValueBool, the int ones through
    /// GetSVValueInteger and the double ones through GetSVValueDouble.
    /// </summary>
    public class VT2832ChannelState : VTChannelState, IVT2832ChannelState
    {
        public VT2832ChannelState(string name) : base(name)
        {
        }
        #region set by VTSManager
        public bool RowSwitch1 { get; set; }

        public bool RowSwitch2 { get; set; }

        public bool RowSwitch3 { get; set; }

        public bool RowSwitch4 { get; set; }

        public bool DirectSwitch { get; set; }

        public bool IsStimulationStarted { get; set; }

        public int CurveType { get; set; }

        public int OutputMask { get; set; }

        /// <summary>
        /// No typed sysvar getter returns a string, so reads of this name give the getter's
        /// default.
        /// </summary>
        public string LoadedWFBitstream { get; set; }

        public int Repeats { get; set; }

        public double WFStartDelay { get; set; }

        public int WFStartPoint { get; set; }

        public double PWMOutputFreq { get; set; }

        public double PWMOutputDC { get; set; }

        public double WFPause { get; set; }

        public double WFTimeIncrement { get; set; }
        #endregion
    }

    /// <summary>
    /// Eight digital output flags, each readable as a bool sysvar by its property name.
    /// </summary>
    public class VT2710DioChannelState : VTChannelState, IVT2710DioChannelState
    {
        public VT2710DioChannelState(string name) : base(name)
        {
        }
        #region set by VTSManager
        public bool DigitalOutput1 { get; set; }

        public bool DigitalOutput2 { get; set; }

        public bool DigitalOutput3 { get; set; }

        public bool DigitalOutput4 { get; set; }

        public bool DigitalOutput5 { get; set; }

        public bool DigitalOutput6 { get; set; }

        public bool DigitalOutput7 { get; set; }

        public bool DigitalOutput8 { get; set; }
        #endregion
    }

    /// <summary>
    /// Resistance and Capacitance are doubles, and the relay flags are bools.
    /// </summary>
    public class VT2710PiggyChannelState : VTChannelState, IVT2710PiggyChannelState
    {
        public VT2710PiggyChannelState(string name) : base(name)
        {
        }
        #region set by VTSManager
        /// <summary>
        /// VT6306ChannelState also has Resistance. With a two-part sysvar name, the first channel
        /// in the provider's list that has it wins.
        /// </summary>
        public double Resistance { get; set; }

        public double Capacitance { get; set; }

        public bool RelayPsi5Current { get; set; }

        public bool RelaySensorGndToBusBar1B { get; set; }

        public bool RelaySensorGndToBusBar2B { get; set; }

        public bool RelaySensorGndToSentVdd { get; set; }

        public bool RelaySensorPlusToBusBar1A { get; set; }

        public bool RelaySensorPlusToBusBar2A { get; set; }

        public bool RelaySensorPlusToSensorGnd { get; set; }

        public bool RelaySensorPlusToSentVdd { get; set; }

        public bool RelaySentVddToBusBar1A { get; set; }

        public bool RelaySentVddToBusBar2A { get; set; }
        #endregion
    }

    /// <summary>
    /// Adds a single bool, RelayTermination.
    /// </summary>
    public class VT2710Rs485ChannelState : VTChannelState, IVT2710Rs485ChannelState
    {
        public VT2710Rs485ChannelState(string name) : base(name)
        {
        }
        #region set by VTSManager
        public bool RelayTermination { get; set; }
        #endregion
    }

    /// <summary>
    /// Adds no members beyond the base and its interface.
    /// </summary>
    public class VT2710ChannelState : VTChannelState, IVT2710ChannelState
    {
        public VT2710ChannelState(string name) : base(name)
        {
        }
    }

    /// <summary>
    /// Bus bar swap relay flags, each a bool sysvar.
    /// </summary>
    public class VT2710ModuleState : VTChannelState, IVT2710ModuleState
    {
        public VT2710ModuleState(string name) : base(name)
        {
        }
        #region set by VTSManager
        public bool RelaySwapBusBar1A { get; set; }

        public bool RelaySwapBusBar1B { get; set; }

        public bool RelaySwapBusBar2A { get; set; }

        public bool RelaySwapBusBar2B { get; set; }
        #endregion
    }

    /// <summary>
    /// Like VT2710ModuleState, this class holds swap relay flags, but under its own names.
    /// </summary>
    public class VT6306ModuleState : VTChannelState, IVT6306ModuleState
    {
        public VT6306ModuleState(string name) : base(name)
        {
        }
        #region set by VTSManager
        public bool RelaySwapBusBarA { get; set; }

        public bool RelaySwapBusBarB { get; set; }

        public bool RelaySwapGnd { get; set; }

        public bool RelaySwapVBatt { get; set; }
        #endregion
    }

    /// <summary>
    /// Relay flags plus a double Resistance.
    /// </summary>
    public class VT6306ChannelState : VTChannelState, IVT6306ChannelState
    {
        public VT6306ChannelState(string name) : base(name)
        {
        }
        #region set by VTSManager
        public bool RelayMinusToBusBar { get; set; }

        public bool RelayMinusToVBattGnd { get; set; }

        public bool RelayOpenMinus { get; set; }

        public bool RelayOpenPlus { get; set; }

        public bool RelayPlusToBusBar { get; set; }

        public bool RelayPlusToVBattGnd { get; set; }

        public bool RelayResistor { get; set; }

        public bool RelayShortCircuit { get; set; }

        public double Resistance { get; set; }
        #endregion
    }
}
