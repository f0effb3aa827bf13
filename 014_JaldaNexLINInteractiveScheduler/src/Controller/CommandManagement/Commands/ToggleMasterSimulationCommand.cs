/*
 * Switches a LIN network's master node between simulated and not simulated. CanExecute requires
 * the base permissions, a LIN channel numbered above zero, and either an active master mode or,
 * outside CANoe, a stopped measurement. It then rejects networks whose simulation state is
 * NotApplicable and, during a running CANoe measurement, networks whose master belongs to another
 * runtime client. Execute repeats these checks, picks the opposite state and hands it to the
 * network manager.
 */
using System;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.CommandArgs;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Commands
{
    /// <summary>
    /// An <see cref="ICommand"/> object for toggling the master simulation state.
    /// </summary>
    class ToggleMasterSimulationCommand : InteractiveCommand<ToggleMasterSimulationCommandArgs>
    {
        #region Properties

        protected override ExecutionPermissions CommandExecutionPermissions
        {
            get
            {
                return ~(ExecutionPermissions)0x12;
            }
        }

        #endregion

        #region Constructor

        public ToggleMasterSimulationCommand(InteractiveCommandManager commandManager)
            : base(commandManager)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a <see cref="Boolean"/> which specifies if the command can be executed.
        /// <seealso cref="CanExecuteChangedHandler"/>
        /// </summary>
        /// <param name="param">An ToggleMasterSimulationCommandArgs object which can contain command parameters.</param>
        public override bool CanExecute(ToggleMasterSimulationCommandArgs commandArgs)
        {
            // base.CanExecute is called before commandArgs is tested for null. Channel is read
            // without a null check once Network is known to be non-null.
            if (base.CanExecute(commandArgs) &&
                commandArgs != null &&
                commandArgs.Network != null &&
                commandArgs.Network.Channel.BusType == JaldaNex.BusType.BusType_LIN  &&
                commandArgs.Network.Channel.ChannelNumber > 0)
            {
                // && binds tighter than ||, so this reads: master mode is Active, or the host is
                // not CANoe and no measurement is running.
                if (commandArgs.Network.CurrentState.MasterMode == MasterMode.Active ||
                    !CommandManager.IsCANoe && !CommandManager.IsMeasurementRunning)
                {
                    if (commandArgs.Network.CurrentState.MasterSimState != MasterSimState.NotApplicable)
                    {
                        // In CANoe with a running measurement, a CurrentMasterNode of 0 or one
                        // equal to RuntimeClientIndex allows the toggle, and any other index
                        // blocks it. Outside CANoe, or with the measurement stopped, the master
                        // node is not checked.
                        return 
                            !CommandManager.IsCANoe ||
                            !CommandManager.IsMeasurementRunning ||
                            commandArgs.Network.CurrentState.CurrentMasterNode == 0 ||
                            commandArgs.Network.CurrentState.CurrentMasterNode == CommandManager.RuntimeClientIndex;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="param">An ToggleMasterSimulationCommandArgs object which can contain command parameters.</param>
        public override void Execute(ToggleMasterSimulationCommandArgs commandArgs)
        {
            if (!CanExecute(commandArgs))
            {
                if (commandArgs != null)
                {
                    commandArgs.CommandExecutionSucceeded = false;
                }
                return;
            }
            // NotSimulated becomes Simulated, and every other state becomes NotSimulated.
            // NotApplicable cannot reach this line because CanExecute rejects it.
            MasterSimState masterSimState = commandArgs.Network.CurrentState.MasterSimState == MasterSimState.NotSimulated
                 ? MasterSimState.Simulated
                 : MasterSimState.NotSimulated;
            commandArgs.CommandExecutionSucceeded = CommandManager.Controller.NetworkManager.SetNetworkMasterSimulationState(commandArgs.Network, masterSimState);
            // base.Execute runs after the attempt whether or not the network manager reported
            // success.
            base.Execute(commandArgs);
        }

        #endregion
    }
}
