/*
 * Keeps a list of LIN network models in step with the host application's channel configuration,
 * simulation setup, database and LIN runtime. It also carries out user requests for master mode,
 * master simulation, scheduler, schedule table and sleep state. The constructor subscribes to
 * every change source the host offers and builds the network list through
 * RefreshNetworkConfiguration, and Dispose removes those subscriptions. Most requests go through
 * Internal* methods with a setDirectly flag. When it is false, a command is sent to the LIN
 * runtime and the model changes later, when the matching runtime event handler calls the same
 * method with setDirectly true; when it is true, only CurrentState and optionally StartUpState are
 * written. Whether a measurement is running decides which of the two paths a public request takes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.Database;
using JaldaNex.DatabaseUtils;
using JaldaNex.LIN.InteractiveScheduler.Controller.NetworkManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Model.Network;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Properties;
using ZenraRo.Simulation;
using Vector.COMdbLib;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.NetworkManagement
{
    /// <summary>
    /// Holds event subscriptions on the controller, simulation setup, configuration, database and
    /// LIN runtime, so Dispose must be called to detach them; until then those event sources keep
    /// this instance reachable.
    /// </summary>
    internal class NetworkManager : IDisposable, INetworkManager
    {
        #region Private Fields

        private readonly InteractiveSchedulerController mController;
        /// <summary>
        /// Shared with the controller's data; this class adds, removes and disposes entries only
        /// through SetNetworkCount.
        /// </summary>
        private readonly INetworkList mNetworks;
        /// <summary>
        /// Null when the host application is not a simulation application; IsCANalyzerConfiguration
        /// is defined by this null.
        /// </summary>
        private readonly ISetup mSimulationSetup;
        private readonly IConfiguration mConfiguration;
        private readonly IDatabase mDatabase;
        /// <summary>
        /// Null when the host does not implement ILINApplication; each runtime command checks it
        /// and then returns false or does nothing.
        /// </summary>
        private readonly ILINApplication mLINApplication;

        /// <summary>
        /// Created over mDatabase in the constructor, then disposed and set to null in Dispose.
        /// </summary>
        private DBLibManager mDbManager;

        /// <summary>
        /// Last seen real-mode option. Options_OptionsChanged compares against it so that network
        /// information is reread only when the flag actually flips.
        /// </summary>
        private bool mIsRealMode = true;

        #endregion

        #region Public Properties

        public ushort NumberOfLINChannels
        {
            // The channel count from the configuration is cast to ushort; the per-channel loop in
            // InitializeCANalyzerNetworkConfiguration reads this property on each pass.
            get { return (ushort)mConfiguration.GetChannels(BusType.bt_LIN); }
        }
        private bool IsCANalyzerConfiguration
        {
            // True exactly when no simulation setup was obtained in the constructor; it selects
            // one network per LIN channel instead of a single assigned network.
            get { return mSimulationSetup == null; }
        }
        private bool IsAssignedToSimulationNetwork
        {
            get 
            {
                // Needs both a native configuration and a non-empty assigned network name; several
                // handlers do nothing unless this holds.
                return mController.NativeConfiguration != null // not necessary in case of CANalzyer
                    && !String.IsNullOrEmpty(mController.NativeConfiguration.AssignedSimulationNetworkName); 
            }
        }

        #endregion

        #region Public Constructors

        /// <summary>
        /// Subscriptions are made only for interfaces the host actually implements, so a host
        /// lacking the simulation or LIN interfaces still gets a working instance with those
        /// features off.
        /// </summary>
        public NetworkManager(InteractiveSchedulerController controller)
        {
            if (controller == null)
                throw new ArgumentNullException("controller");

            mController = controller;
            mController.ActivatedAndSelectedChanged += mController_ActivatedAndSelectedChanged;
            mNetworks = mController.Data.Networks;

            var application = mController.Application;
            // IMPORTANT: Must also work for non-CANoe applications!
            var simulationApplication = application as ZenraRo.IApplication; 
            if (simulationApplication != null)
            {
                // The real-mode flag is captured before subscribing so the first OptionsChanged
                // event has a baseline to compare with.
                mIsRealMode = simulationApplication.Options.IsRealMode;
                simulationApplication.Options.OptionsChanged += Options_OptionsChanged;

                mSimulationSetup = simulationApplication.SimulationSetup;
                mSimulationSetup.ChannelChanged += SimulationSetupChannelChanged;
                mSimulationSetup.NetworkNameChanged += SimulationSetupNetworkNameChanged;

                mSimulationSetup.NetworkActivated += mSimulationSetup_NetworkActivated;
                mSimulationSetup.NetworkDeactivated += mSimulationSetup_NetworkDeactivated;
            }

            // Checked separately from the simulation cast, so a host can provide LIN runtime
            // access with or without a simulation setup.
            mLINApplication = application as ILINApplication;
            if (mLINApplication != null)
            {
                mLINApplication.LINHardwareCfgChanged += mLINApplication_LINHardwareCfgChanged;

                mLINApplication.LinRtEvent.LINEventHandler += LinRtEvent_LINEventHandler;

                mLINApplication.LinChannelStateEvent.LINChannelMasterModeChangedHandler += LinChannelStateEvent_LINChannelMasterModeChangedHandler;
                mLINApplication.LinChannelStateEvent.LINMasterNodeChangedHandler += LinChannelStateEvent_LINMasterNodeChangedHandler;

                mLINApplication.LinChannelStateEvent.LINBaudrateChangedHandler += LinChannelStateEvent_LINBaudrateChangedHandler;
                mLINApplication.LinChannelStateEvent.LINBreakLengthChangedHandler += LinChannelStateEvent_LINBreakLengthChangedHandler;
                mLINApplication.LinChannelStateEvent.LINScheduleTableChangedHandler += LinChannelStateEvent_LINScheduleTableChangedHandler;
                mLINApplication.LinChannelStateEvent.LINSchedulerRunStateChangedHandler += LinChannelStateEvent_LINSchedulerRunStateChangedHandler;

                mLINApplication.LinNMWindow.ChannelStartUpStateChanged += LinNMWindow_ChannelStartUpStateChanged;
            }

            // Configuration and database are used without a type check; every host application is
            // expected to provide them.
            mConfiguration = application.Configuration;
            mConfiguration.ChannelConfigurationChanged += ChannelConfigurationChanged;

            mDatabase = application.Database;
            mDatabase.DatabaseChanged += DatabaseChanged;

            // Must exist before RefreshNetworkConfiguration, which reaches
            // RefreshDatabaseConfiguration and its calls on mDbManager.
            mDbManager = new DBLibManager(mDatabase);

            // Builds the initial network list, assigns databases and publishes the master
            // simulation channel before any event can arrive.
            RefreshNetworkConfiguration();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Resets runtime states, republishes the master simulation channel (which rereads network
        /// information), and then forbids master-mode switching until the next InitMeasurement.
        /// </summary>
        public void EndMeasurement()
        {
            ResetNetworkStates();
            UpdateNativeMasterSimulationChannel();

            foreach (var network in mNetworks)
                ((NetworkPermissions)network.Permissions).CanSwitchMasterMode = false;
        }
        
        /// <summary>
        /// A network may switch master mode only when the LIN runtime exists, its channel is LIN,
        /// and the transmitter reports that the mode can be set during measurement on that channel
        /// number.
        /// </summary>
        public void InitMeasurement()
        {
            foreach (var network in mNetworks)
                ((NetworkPermissions)network.Permissions).CanSwitchMasterMode 
                    = mLINApplication != null && network.Channel.BusType == BusType.bt_LIN
                      && mLINApplication.LinRtTransmitter.CanSetMasterModeDuringMeasurement((ushort)network.Channel.ChannelNumber);
        }

        public void RefreshNetworkConfiguration()
        {
            // Chooses between one network per LIN channel (no simulation setup) and a single
            // network bound to the assigned simulation network.
            if (IsCANalyzerConfiguration)
                InitializeCANalyzerNetworkConfiguration();
            else
                InitializeCANoeNetworkConfiguration();
        }

        public void ResetNetworkStates()
        {
            foreach (var network in mNetworks)
                network.ResetCurrentNetworkStates();
        }

        public void StartMeasurement()
        {
            // Rereads baudrate, protocol and master mode without overwriting StartUpState, so the
            // configured start-up values survive the measurement.
            RefreshNetworkInformations(setStartUpMode: false);
        }

        public void StopMeasurement()
        {
        }

        /// <summary>
        /// Publishes the channel number of the first network whose MasterSimState is not
        /// NotSimulated, or 0 when none is; for example, networks on channels 1 and 2 with only the
        /// second Simulated give 2.
        /// </summary>
        public void UpdateNativeMasterSimulationChannel()
        {
            if (mController.NativeConfiguration == null)
                return;

            var firstSimulatedNetwork = mNetworks.FirstOrDefault(n => n.CurrentState.MasterSimState != MasterSimState.NotSimulated);
            mController.NativeConfiguration.SetMasterSimulationChannel(firstSimulatedNetwork == null ? 0 : firstSimulatedNetwork.Channel.ChannelNumber);

            // Must refresh values to get new info!
            RefreshNetworkInformations(setStartUpMode: !mController.IsMeasurementRunning);
        }

        /// <summary>
        /// Outside measurement both setDirectly and setStartUpState are true, so the index is
        /// stored in current and start-up state; during measurement the runtime is told, and
        /// LINScheduleTableChanged later writes the current index.
        /// </summary>
        public bool ChangeNetworkScheduleTable(INetwork network, int tableIndex, bool sendOnce)
        {
            return InternalChangeNetworkScheduleTable(network, tableIndex, sendOnce, !mController.IsMeasurementRunning, !mController.IsMeasurementRunning);
        }

        /// <summary>
        /// Outside measurement the model (including start-up state) is changed directly; during
        /// measurement only the hardware is commanded, and LINChannelMasterModeChanged then updates
        /// the model with setStartUpState false.
        /// </summary>
        public bool SetNetworkMasterMode(INetwork network, MasterMode mode)
        {
            if (!mController.IsMeasurementRunning)
                return InternalSetNetworkMasterModeState(network, mode, setStartUpState: true);
            else
                return InternalSetNetworkHardwareMasterMode(network, mode);
        }

        public bool SetNetworkMasterSimulationState(INetwork network, MasterSimState state)
        {
            // Start-up state is written only while no measurement is running.
            return InternalSetNetworkMasterSimulationState(network, state, !mController.IsMeasurementRunning);
        }

        public bool SetNetworkSchedulerState(INetwork network, SchedulerState state)
        {
            // Same split as schedule tables: direct model write outside measurement, runtime
            // start/stop command during it, with the model then following
            // LINSchedulerRunStateChanged.
            return InternalSetNetworkSchedulerState(network, state, !mController.IsMeasurementRunning, !mController.IsMeasurementRunning);
        }

        public bool SetNetworkSleepState(INetwork network, SleepState state)
        {
            // setDirectly is false. Outside measurement this writes the NM window start-up state,
            // and ChannelStartUpStateChanged then updates the model; during measurement a sleep or
            // wake-up frame is sent, and the model follows the runtime TX event.
            return InternalSetNetworkSleepState(network, state, false, true, !mController.IsMeasurementRunning);
        }

       #endregion

        #region Private Methods

        /// <summary>
        /// Detaches exactly the groups of handlers the constructor attached, using the same
        /// presence checks (simulation setup, LIN application), then releases the database manager.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                mController.ActivatedAndSelectedChanged -= mController_ActivatedAndSelectedChanged;
                if (!IsCANalyzerConfiguration)
                {
                    mController.Application.Options.OptionsChanged -= Options_OptionsChanged;

                    mSimulationSetup.ChannelChanged -= SimulationSetupChannelChanged;
                    mSimulationSetup.NetworkNameChanged -= SimulationSetupNetworkNameChanged;

                    mSimulationSetup.NetworkActivated -= mSimulationSetup_NetworkActivated;
                    mSimulationSetup.NetworkDeactivated -= mSimulationSetup_NetworkDeactivated;
                }
                
                if (mLINApplication != null)
                {
                    mLINApplication.LINHardwareCfgChanged -= mLINApplication_LINHardwareCfgChanged;

                    mLINApplication.LinRtEvent.LINEventHandler -= LinRtEvent_LINEventHandler;

                    mLINApplication.LinChannelStateEvent.LINChannelMasterModeChangedHandler -= LinChannelStateEvent_LINChannelMasterModeChangedHandler;
                    mLINApplication.LinChannelStateEvent.LINMasterNodeChangedHandler -= LinChannelStateEvent_LINMasterNodeChangedHandler;

                    mLINApplication.LinChannelStateEvent.LINBaudrateChangedHandler -= LinChannelStateEvent_LINBaudrateChangedHandler;
                    mLINApplication.LinChannelStateEvent.LINBreakLengthChangedHandler -= LinChannelStateEvent_LINBreakLengthChangedHandler;
                    mLINApplication.LinChannelStateEvent.LINScheduleTableChangedHandler -= LinChannelStateEvent_LINScheduleTableChangedHandler;
                    mLINApplication.LinChannelStateEvent.LINSchedulerRunStateChangedHandler -= LinChannelStateEvent_LINSchedulerRunStateChangedHandler;

                    mLINApplication.LinNMWindow.ChannelStartUpStateChanged -= LinNMWindow_ChannelStartUpStateChanged;
                }

                mConfiguration.ChannelConfigurationChanged -= ChannelConfigurationChanged;

                mDatabase.DatabaseChanged -= DatabaseChanged;

                if (mDbManager != null)
                {
                    mDbManager.Dispose();
                    mDbManager = null;
                }
            }
        }
        private void InitializeCANalyzerNetworkConfiguration()
        {
            // Grows or shrinks the list to one network per LIN channel before the loop indexes
            // into it.
            SetNetworkCount(NumberOfLINChannels);

            // Set network channels
            for (int channel = 1; channel <= NumberOfLINChannels; channel++)
            {
                // Channels are 1-based and list positions 0-based, so channel 3 maps to the third
                // network (position 2).
                var network = mNetworks.ElementAt(channel - 1);

                network.Name = string.Format("{0} {1}", Resources.ChannelCaption, channel);
                network.Channel = new ApplicationChannel((uint)channel, BusType.bt_LIN);

                if (mLINApplication != null)
                {
                    // The model's sleep state comes from the NM window's start-up setting: Asleep
                    // for cssLINNLAsleep, Awake for every other value.
                    var sleepState = mLINApplication.LinNMWindow.GetChannelStartUpState((uint)channel) == ChannelStartUpState.cssLINNLAsleep ? SleepState.Asleep : SleepState.Awake;
                    InternalSetNetworkSleepState(network, sleepState, setDirectly: true, setCurrentState: true, setStartUpState: true);
                }
            }

            // Reset simulated channels 2-x
            var simulatedNetworks = mNetworks.Where(n => n.CurrentState.MasterSimState != MasterSimState.NotSimulated).ToArray();
            // Starting at index 1 keeps the first simulated network and resets the rest; with
            // simulated networks on channels 2 and 4, only channel 4 is set to NotSimulated.
            for (int i = 1; i < simulatedNetworks.Length; i++)
            {
                // Goes through the public method, so start-up state is also reset only when no
                // measurement is running.
                SetNetworkMasterSimulationState(simulatedNetworks[i], MasterSimState.NotSimulated);
            }

            // Must refresh database!
            RefreshDatabaseConfiguration();
        }

        private void InitializeCANoeNetworkConfiguration()
        {
            // Only one network exists in this mode; it keeps its previous name and channel if no
            // assigned network or no matching bus is found.
            SetNetworkCount(1);

            if (!IsAssignedToSimulationNetwork)
                return;

            // Matching is by exact, case-sensitive bus name against the assigned simulation
            // network name.
            var simulationNetwork = mSimulationSetup.GetAllBuses().FirstOrDefault(b => b.Name == mController.NativeConfiguration.AssignedSimulationNetworkName);

            if (simulationNetwork != null)
            {
                var network = mNetworks.ElementAt(0);

                network.Name = simulationNetwork.Name;
                network.Active = simulationNetwork.Active;
                network.Channel = new ApplicationChannel((uint)simulationNetwork.Channel, simulationNetwork.BusType);

                if (mLINApplication != null)
                {
                    var sleepState = mLINApplication.LinNMWindow.GetChannelStartUpState((uint)simulationNetwork.Channel) == ChannelStartUpState.cssLINNLAsleep ? SleepState.Asleep : SleepState.Awake;
                    InternalSetNetworkSleepState(network, sleepState, setDirectly: true, setCurrentState: true, setStartUpState: true);
                }
            }

            RefreshDatabaseConfiguration();
        }

        private bool InternalChangeNetworkScheduleTable(INetwork network, int tableIndex, bool sendOnce, bool setDirectly, bool setStartUpState)
        {
            // Fails on an invalid channel, a runtime command outside measurement, missing runtime
            // or transmitter, an index not below the table count (e.g. index 3 with 3 tables), or
            // send-once outside measurement.
            if (!IsNetworkChannelConfigValid(network) || (!setDirectly && !mController.IsMeasurementRunning) || mLINApplication == null
                || mLINApplication.LinRtTransmitter == null || network.ScheduleTables.Count <= tableIndex
                || (sendOnce && !mController.IsMeasurementRunning))
                return false;

            if (!setDirectly)
            {
                // Send-once and change are both runtime commands; the model is left unchanged here
                // and is updated by the schedule-table event.
                if (sendOnce)
                    mLINApplication.LinRtTransmitter.SendScheduleTableOnce((ushort)network.Channel.ChannelNumber, (uint)tableIndex);
                else
                    mLINApplication.LinRtTransmitter.ChangeScheduleTable((ushort)network.Channel.ChannelNumber, (uint)tableIndex);

                return true;
            }

            // Direct path: only the model is written, and start-up state only on request, so
            // event-driven updates leave the start-up table unchanged.
            network.CurrentState.RunningScheduleTableIndex = tableIndex;
            if (setStartUpState)
            {
                network.StartUpState.RunningScheduleTableIndex = tableIndex;
            }
            return true;
        }

        private bool InternalSetNetworkHardwareMasterMode(INetwork network, MasterMode mode)
        {
            if (!IsNetworkChannelConfigValid(network) || !mController.IsMeasurementRunning || mLINApplication == null)
                return false;

            // Active mode turns on both flags passed to the transmitter, and any other mode turns
            // both off.
            var masterMode = mode == MasterMode.Active;

            mLINApplication.LinRtTransmitter.SetMasterMode((ushort)network.Channel.ChannelNumber, masterMode, masterMode);

            return true;
        }

        /// <summary>
        /// Writes the mode, switches master responses during measurement, then brings the
        /// simulation state in line with the mode. Example: Active plus NotSimulated becomes
        /// Simulated; Inactive plus Simulated becomes SuppressedByMasterMode.
        /// </summary>
        private bool InternalSetNetworkMasterModeState(INetwork network, MasterMode mode, bool setStartUpState)
        {
            if (!IsNetworkChannelConfigValid(network) || mLINApplication == null)
                return false;

            network.CurrentState.MasterMode = mode;
            if (setStartUpState)
            {
                network.StartUpState.MasterMode = mode;
            }

            if (mController.IsMeasurementRunning)
                SwitchMasterResponses(network, network.CurrentState.MasterMode == MasterMode.Active);

            // This instance counts as master node when no master node is reported (0) or the
            // reported client index equals its own runtime client index.
            var chanelIsMasterNode = network.CurrentState.CurrentMasterNode == 0
                || network.CurrentState.CurrentMasterNode == mController.NativeConfiguration.RuntimeNodeClientIndex;

            if (network.CurrentState.MasterMode == MasterMode.Active && network.CurrentState.MasterSimState == MasterSimState.NotSimulated)
            {
                // In non-CANoe hosts the master-node check is ignored; in CANoe hosts simulation
                // starts only on the master node.
                if (!mController.IsCANoe || chanelIsMasterNode)
                    return InternalSetNetworkMasterSimulationState(network, MasterSimState.Simulated, setStartUpState);
            }

            if (network.CurrentState.MasterSimState == MasterSimState.Simulated)
            {
                // Suppression, not NotSimulated, is used so that a later switch back to Active can
                // resume simulation through the Simulated-from-suppressed path.
                if (network.CurrentState.MasterMode != MasterMode.Active || (mController.IsCANoe && !chanelIsMasterNode))
                    return InternalSetNetworkMasterSimulationState(network, MasterSimState.SuppressedByMasterMode, setStartUpState);
            }

            return true;
        }


        private bool InternalSetNetworkMasterSimulationState(INetwork network, MasterSimState state, bool setStartUpState)
        {
            // Rejects Simulated while master mode is not Active, but only in CANoe hosts or during
            // measurement; elsewhere the state can be set ahead of activating master mode.
            if (!IsNetworkChannelConfigValid(network) // must be checked for clients too
                || (network.CurrentState.MasterMode != MasterMode.Active && state == MasterSimState.Simulated && (mController.IsCANoe || mController.IsMeasurementRunning)))
                return false;

            if (state != MasterSimState.NotSimulated)
            {
                // cannot simulate in two networks!
                foreach (var networkToSetToSuppressed in mNetworks.Where(n => n != network && n.CurrentState.MasterSimState != MasterSimState.NotSimulated))
                {
                    InternalSetNetworkMasterSimulationState(networkToSetToSuppressed, MasterSimState.NotSimulated, setStartUpState);
                }
            }

            // The previous state decides below whether moving to Simulated restarts the scheduler.
            var oldState = network.CurrentState.MasterSimState;

            network.CurrentState.MasterSimState = state;
            if (setStartUpState)
            {
                network.StartUpState.MasterSimState = network.CurrentState.MasterSimState;
            }

            // Unlike the check in InternalSetNetworkMasterModeState, this one is also true outside
            // CANoe hosts and whenever no measurement is running.
            var chanelIsMasterNode = !mController.IsCANoe || !mController.IsMeasurementRunning || network.CurrentState.CurrentMasterNode == 0
                || network.CurrentState.CurrentMasterNode == mController.NativeConfiguration.RuntimeNodeClientIndex;

            // Scheduler stops on NotSimulated and starts when Simulated is reached from a
            // suppressed state; going from NotSimulated straight to Simulated does not touch the
            // scheduler.
            if (network.CurrentState.MasterSimState == MasterSimState.NotSimulated
                || (network.CurrentState.MasterSimState == MasterSimState.Simulated && oldState != MasterSimState.NotSimulated))
            {
                // will automatically suppress and simulate channel
                if (chanelIsMasterNode)
                {
                    var schedulerState = network.CurrentState.MasterSimState == MasterSimState.NotSimulated ? SchedulerState.Stopped : SchedulerState.Started;
                    // Outside measurement this writes scheduler state into current and start-up
                    // state; during measurement it sends a start or stop command.
                    InternalSetNetworkSchedulerState(network, schedulerState, !mController.IsMeasurementRunning, !mController.IsMeasurementRunning);
                }
            }

            // Republishes the master simulation channel after every accepted change, including
            // each recursive reset of another network.
            UpdateNativeMasterSimulationChannel();

            return true;
        }

        private bool InternalSetNetworkSchedulerState(INetwork network, SchedulerState state, bool setDirectly, bool setStartUpState)
        {
            // only states can be set for suppressed nodes (may have changed while master mode was off)
            if (!IsNetworkChannelConfigValid(network)
                || (!setDirectly && (!mController.IsMeasurementRunning || network.CurrentState.MasterMode != MasterMode.Active))
                || mLINApplication == null || mLINApplication.LinRtTransmitter == null)
                return false;

            // if a master node is started, a client node cannot influence the scheduler state!
            if (!setDirectly && mController.IsCANoe && network.CurrentState.CurrentMasterNode != 0
                && network.CurrentState.CurrentMasterNode != mController.NativeConfiguration.RuntimeNodeClientIndex)
                return false;

            if (!setDirectly)
            {
                if (state == SchedulerState.Stopped)
                    mLINApplication.LinRtTransmitter.StopScheduler((ushort)network.Channel.ChannelNumber);
                else
                    mLINApplication.LinRtTransmitter.StartScheduler((ushort)network.Channel.ChannelNumber);

                return true;
            }

            // Direct path used by the run-state event and by simulation-state changes outside
            // measurement.
            network.CurrentState.SchedulerState = state;
            if (setStartUpState)
            {
                network.StartUpState.SchedulerState = state;
            }

            return true;
        }

        private bool InternalSetNetworkSleepState(INetwork network, SleepState state, bool setDirectly, 
            bool setCurrentState, bool setStartUpState)
        {
            // A runtime or NM window command is refused when neither direct write nor start-up
            // write is requested and no measurement is running.
            if (!IsNetworkChannelConfigValid(network)
                || (!setDirectly && !setStartUpState && !mController.IsMeasurementRunning)
                || mLINApplication == null || mLINApplication.LinRtTransmitter == null
                || mLINApplication.LinNMWindow == null)
                return false;

            if (!setDirectly)
            {
                // Start-up requests go to the NM window; its ChannelStartUpStateChanged event then
                // updates the model.
                if (setStartUpState)
                {
                    mLINApplication.LinNMWindow.SetChannelStartUpState((uint)(ushort)network.Channel.ChannelNumber,
                        state == SleepState.Asleep ? ChannelStartUpState.cssLINNLAsleep : ChannelStartUpState.cssLINNLAwake);
                }
                else
                {
                    if (state == SleepState.Asleep)
                        mLINApplication.LinRtTransmitter.SendSleep((ushort)network.Channel.ChannelNumber, false, false, uint.MaxValue);
                    else
                    {
                        // Invalid wake-up parameters fall back to the parameterless wake-up call;
                        // only valid ones pass delay, count and length.
                        if (network.WakeUpParameters.HasValidationErrors())
                            mLINApplication.LinRtTransmitter.SendWakeup((ushort)network.Channel.ChannelNumber);
                        else
                            mLINApplication.LinRtTransmitter.SendWakeup((ushort)network.Channel.ChannelNumber, (uint)network.WakeUpParameters.RetransmissionDelay,
                                (uint)network.WakeUpParameters.RetransmissionCount, (uint)network.WakeUpParameters.Length);
                    }
                }
                
                return true;
            }

            // Current and start-up state are separate flags so the NM window handler can update
            // start-up state alone during measurement.
            if (setCurrentState)
            {
                network.CurrentState.SleepState = state;
            }

            if (setStartUpState)
            {
                network.StartUpState.SleepState = state;
            }
            return true;
        }

        private bool IsNetworkChannelConfigValid(INetwork network)
        {
            // Valid means a LIN channel numbered from 1 up to BusChannelsMax.MaxLinNo inclusive; 0
            // counts as unassigned.
            return network != null && network.Channel.BusType == BusType.bt_LIN
                && network.Channel.ChannelNumber > 0 && network.Channel.ChannelNumber <= BusChannelsMax.MaxLinNo;
        }

        /// <summary>
        /// Each network gets the database for its channel, else the LIN bus whose database file
        /// matches the configured path ignoring case, else null, which clears any previous
        /// assignment.
        /// </summary>
        private void RefreshDatabaseConfiguration()
        {
            foreach (var network in mNetworks)
            {
                ILINBus database = null;

                // First try to assign ldf programmatically
                if (network.Channel.BusType == BusType.bt_LIN && network.Channel.ChannelNumber > 0)
                    database = mDbManager.GetLINNetworkForChannel((ushort)network.Channel.ChannelNumber);

                // Fallback onto ldf file specified in configuration of interactive scheduler window
                if (database == null && !IsCANalyzerConfiguration
                    && IsAssignedToSimulationNetwork && !String.IsNullOrEmpty(mController.NativeConfiguration.AssignedDatabasePath))
                {
                    // The fallback is used only with a simulation setup, an assigned network and a
                    // non-empty path; the first matching bus wins.
                    var linBuses = mDbManager.GetAllLINBuses();

                    foreach (var linBus in linBuses)
                    {
                        if (String.Compare(linBus.Database.DatabaseFile, mController.NativeConfiguration.AssignedDatabasePath, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            database = linBus;
                            break;
                        }
                    }
                }

                network.SetDatabaseObject(database);
            }

            // Databases change master responses and simulation eligibility, so the master
            // simulation channel is republished afterwards.
            UpdateNativeMasterSimulationChannel();
        }

        /// <summary>
        /// The default of true means hardware and option changes overwrite the start-up baudrate
        /// and master node, while StartMeasurement passes false to keep them.
        /// </summary>
        private void RefreshNetworkInformations(bool setStartUpMode = true)
        {
            if (mLINApplication == null)
                return;

            foreach (var network in mNetworks)
            {
                if (network.Channel.BusType == BusType.bt_LIN && network.Channel.ChannelNumber != 0)
                {
                    ILINNetworkInfo networkInfo = mLINApplication.GetLinNetworkInfo(network.Channel.ChannelNumber);

                    // A changed protocol version resets the wake-up parameters to that version's
                    // defaults; an unchanged one keeps the user's values.
                    var version = network.ProtocolVersion;
                    network.ProtocolVersion = NetworkDataModel.ConvertLINProtocolVersion(networkInfo.GetProtocolType());

                    if (version != network.ProtocolVersion)
                        network.WakeUpParameters.SetToDefaultParameters(network.ProtocolVersion);

                    network.CurrentState.Baudrate = (uint)networkInfo.GetBaudrate();
                    // Goes through the same master-mode path as user requests, so the simulation
                    // state is reconciled with the hardware-reported mode.
                    InternalSetNetworkMasterModeState(network, networkInfo.IsMasterModeActivated() ? MasterMode.Active : MasterMode.Inactive,
                        setStartUpState: setStartUpMode);

                    if (setStartUpMode)
                    {
                        network.StartUpState.Baudrate = network.CurrentState.Baudrate;
                        // Start-up master node is cleared to 0, meaning no master node reported.
                        network.StartUpState.CurrentMasterNode = 0;
                    }

                    // Important: Do not refresh schedule table info - the LDF contains only information about tables for master node
                }
            }
        }

        /// <summary>
        /// Adjusts the list one entry at a time. Example: 1 network and count 3 gives delta -2, so
        /// two new models are added; 4 networks and count 1 removes and disposes the last three.
        /// </summary>
        private void SetNetworkCount(int count)
        {
            int delta = mNetworks.Count - count;
            while (delta != 0)
            {
                if (delta < 0)
                {
                    mNetworks.Add(new NetworkDataModel());
                    delta++;
                }
                else
                {
                    var network = mNetworks.Last();
                    mNetworks.Remove(network);
                    // Removed models are disposed here because the list no longer holds them.
                    network.Dispose();
                    delta--;
                }
            }
        }

        /// <summary>
        /// Needs a running measurement, a valid channel and a LIN bus database with a master node;
        /// otherwise nothing is sent.
        /// </summary>
        private void SwitchMasterResponses(INetwork network, bool switchOn)
        {
            if (mLINApplication == null || !mController.IsMeasurementRunning || !IsNetworkChannelConfigValid(network) || !network.IsConnectedToDatabaseObject
                || !(network.DatabaseObject is ILINBus) || ((ILINBus)network.DatabaseObject).LINMasterNode == null)
                return;

            // Only frame IDs 0 to 63 are sent, the range of a 6-bit LIN identifier; each gets a
            // response counter of 255 when switching on and 0 when switching off.
            foreach (var frame in ((ILINBus)network.DatabaseObject).LINMasterNode.TxFrames.Where(f => f.ID <= 63))
            {
                mLINApplication.LinRtTransmitter.SetResponseCounter((ushort)network.Channel.ChannelNumber, (Byte)frame.ID,
                    switchOn ? (Byte)255 : (Byte)0);
            }
        }

        #endregion
        #region Event Handlers

        private void ChannelConfigurationChanged(object sender, EventArgs e)
        {
            // With a simulation setup, channel changes arrive through simulation setup events
            // instead.
            if (IsCANalyzerConfiguration)
                InitializeCANalyzerNetworkConfiguration();
        }

        private void DatabaseChanged()
        {
            // Database could be deleted!
            if (IsCANalyzerConfiguration || IsAssignedToSimulationNetwork)
                RefreshDatabaseConfiguration();
        }

        private void LinChannelStateEvent_LINBaudrateChangedHandler(object sender, ILINBaudrateEventArgs e)
        {
            // Baudrate is rounded!
            foreach (var network in mNetworks)
            {
                // Only the first network on the event's LIN channel is updated; later ones on the
                // same channel are skipped by the break.
                if (network.Channel.BusType == BusType.bt_LIN && network.Channel.ChannelNumber == e.Channel)
                {
                    network.CurrentState.Baudrate = e.Baudrate;
                    break;
                }
            }
        }

        private void LinChannelStateEvent_LINBreakLengthChangedHandler(object sender, ILINBreakLengthEventArgs e)
        {
            // Values are rounded!
            foreach (var network in mNetworks)
            {
                if (network.Channel.BusType == BusType.bt_LIN && network.Channel.ChannelNumber == e.Channel)
                {
                    network.CurrentState.SyncBreakLength = e.SyncBreakLength;
                    network.CurrentState.SyncDelimiterLength = e.SyncDelimiterLength;
                    break;
                }
            }
        }
        private void LinChannelStateEvent_LINChannelMasterModeChangedHandler(object sender, ILINChannelMasterModeEventArgs e)
        {
            foreach (var network in mNetworks)
            {
                if (network.Channel.BusType == BusType.bt_LIN && network.Channel.ChannelNumber == e.Channel)
                {
                    // Hardware-reported mode changes update current state only, never start-up
                    // state.
                    InternalSetNetworkMasterModeState(network, e.MasterMode ? MasterMode.Active : MasterMode.Inactive, setStartUpState: false);
                    break;
                }
            }
        }

        private void LinChannelStateEvent_LINMasterNodeChangedHandler(object sender, ILINMasterNodeEventArgs e)
        {
            // Assume there is only one network!
            var network = mNetworks.First();

            if (IsAssignedToSimulationNetwork && network.Channel.BusType == BusType.bt_LIN && network.Channel.ChannelNumber == e.Channel)
            {
                // Storing the client index changes which instance counts as master node in the
                // scheduler and simulation checks.
                network.CurrentState.CurrentMasterNode = e.ClientIndex;

                UpdateNativeMasterSimulationChannel();
            }
        }

        private void LinChannelStateEvent_LINScheduleTableChangedHandler(object sender, ILINScheduleTableEventArgs e)
        {
            foreach (var network in mNetworks)
            {
                if (network.Channel.BusType == BusType.bt_LIN && network.Channel.ChannelNumber == e.Channel)
                {
                    // Direct write of the current index only; an index outside the network's table
                    // list is rejected by the guard and ignored.
                    InternalChangeNetworkScheduleTable(network, e.NewTableIndex, false, true, false);

                    break;
                }
            }
        }

        private void LinChannelStateEvent_LINSchedulerRunStateChangedHandler(object sender, ILINSchedulerRunStateEventArgs e)
        {
            foreach (var network in mNetworks)
            {
                if (network.Channel.BusType == BusType.bt_LIN && network.Channel.ChannelNumber == e.Channel)
                {
                    // Mirrors the runtime's run state into current state without touching start-up
                    // state.
                    InternalSetNetworkSchedulerState(network, e.Running ? SchedulerState.Started : SchedulerState.Stopped, setDirectly: true, setStartUpState: false);
                    break;
                }
            }
        }

        private void LinNMWindow_ChannelStartUpStateChanged(object sender, ChannelStartUpStateEventArgs e)
        {
            foreach (var network in mNetworks)
            {
                if (network.Channel.BusType == BusType.bt_LIN && network.Channel.ChannelNumber == e.Channel)
                {
                    var sleepState = e.ChannelStartUpState == ChannelStartUpState.cssLINNLAsleep ? SleepState.Asleep : SleepState.Awake;
                    // Start-up state always follows the NM window, but current state only while no
                    // measurement is running, so a live sleep state is not overwritten.
                    InternalSetNetworkSleepState(network, sleepState, setDirectly: true,
                        setCurrentState: !mController.IsMeasurementRunning, setStartUpState: true);
                    break;
                }
            }
        }

        private void LinRtEvent_LINEventHandler(object sender, ILINRtEventArgs e)
        {
            // Only wake-up-sent and sleep-frame-sent events change sleep state; all other runtime
            // events are ignored.
            if (e.Type != LINRtEventType.lrsTxWakeupSent && e.Type != LINRtEventType.lrsTxSleepFrameSent)
                return;

            foreach (var network in mNetworks)
            {
                if (network.Channel.BusType == BusType.bt_LIN && network.Channel.ChannelNumber == e.Channel)
                {
                    var sleepState = e.Type == LINRtEventType.lrsTxSleepFrameSent ? SleepState.Asleep : SleepState.Awake;
                    InternalSetNetworkSleepState(network, sleepState, setDirectly: true, setCurrentState: true, setStartUpState: false);
                    break;
                }
            }
        }

        private void mController_ActivatedAndSelectedChanged(object sender, EventArgs e)
        {
            // Activation or selection changes cause the master simulation channel to be
            // republished.
            UpdateNativeMasterSimulationChannel();
        }

        private void mSimulationSetup_NetworkDeactivated(ApplicationChannel channel, string networkName)
        {
            // Assume there is only one network!
            var network = mNetworks.First();
            // Matched by network name, not channel; only the first network is checked.
            if (network.Name == networkName)
                network.Active = false;
        }

        private void mLINApplication_LINHardwareCfgChanged(object sender, EventArgs e)
        {
            // Uses the default start-up mode, so start-up baudrate and master node are overwritten
            // too.
            RefreshNetworkInformations();
        }

        private void mSimulationSetup_NetworkActivated(ApplicationChannel channel, string networkName)
        {
            // Assume there is only one network!
            var network = mNetworks.First();
            if (network.Name == networkName)
                network.Active = true;
        }

        private void Options_OptionsChanged(object sender, EventArgs e)
        {
            bool isRealMode = mController.Application.Options.IsRealMode;
            // Network information is reread only on a real change of the flag.
            if (isRealMode != mIsRealMode)
            {
                mIsRealMode = isRealMode;
                RefreshNetworkInformations();
            }
        }

        private void SimulationSetupChannelChanged(ApplicationChannel newChannel, string networkName)
        {
            // Assume there is only one network!
            var network = mNetworks.First();
            // The channel changes only when the name matches, but the database is refreshed
            // whenever a network is assigned.
            if (network.Name == networkName)
                network.Channel = newChannel;

            if (IsAssignedToSimulationNetwork)
                RefreshDatabaseConfiguration();
        }

        private void SimulationSetupNetworkNameChanged(ApplicationChannel channel, string networkName)
        {
            if (IsAssignedToSimulationNetwork)
            {
                // Assume there is only one network!
                var network = mNetworks.First();
                // The name is taken from the assigned network name in the configuration, not from
                // the event argument.
                network.Name = mController.NativeConfiguration.AssignedSimulationNetworkName;
            }
        }

        public void Dispose()
        {
            // Releases managed subscriptions; there is no finalizer work, so finalization is
            // suppressed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
