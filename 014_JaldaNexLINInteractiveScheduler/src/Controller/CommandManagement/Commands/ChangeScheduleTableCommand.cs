/*
 * Switches the schedule table a LIN network runs, either as its periodic schedule or, when
 * Periodically is false, as a one-shot run during a measurement. CanExecute checks the base
 * permissions, a LIN channel numbered above zero and the network's scheduler-control permission.
 * Execute repeats that check before passing the request to the network manager.
 */
using System;
using System.Linq;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Commands
{
    class ChangeScheduleTableCommand : InteractiveCommand<CommandArgs.ChangeScheduleTableCommandArgs>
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

        public ChangeScheduleTableCommand(
            InteractiveCommandManager commandManager)
            : base(commandManager)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a <see cref="Boolean"/> which specifies if the command can be executed.
        /// <seealso cref="CanExecuteChangedHandler"/>
        /// </summary>
        /// <param name="param">An ChangeScheduleTableCommandArgs object which can contain command parameters.</param>
        public override bool CanExecute(CommandArgs.ChangeScheduleTableCommandArgs commandArgs)
        {
            // base.CanExecute runs before the null test on commandArgs, so it also receives null.
            // The later tests short-circuit, so Network is only read once ScheduleTable and
            // Network are non-null.
            if (base.CanExecute(commandArgs) &&
              commandArgs != null &&
              commandArgs.ScheduleTable != null &&
              commandArgs.ScheduleTable.Network != null &&
              commandArgs.ScheduleTable.Network.Channel.BusType == JaldaNex.BusType.BusType_LIN &&
              commandArgs.ScheduleTable.Network.Channel.ChannelNumber > 0 &&
              commandArgs.ScheduleTable.Network.Permissions.CanControlScheduler)
            {
                {
                    // A periodic switch is only allowed when the table is not already running:
                    // running index 2 with requested index 2 gives false. A one-shot run needs a
                    // running measurement and ignores the current index.
                    return (commandArgs.Periodically && commandArgs.ScheduleTable.Network.CurrentState.RunningScheduleTableIndex != commandArgs.ScheduleTable.Index) ||
                           (!commandArgs.Periodically && CommandManager.Controller.IsMeasurementRunning);
                }
            }

            return false;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="param">An ChangeScheduleTableCommandArgs object which can contain command parameters.</param>
        public override void Execute(CommandArgs.ChangeScheduleTableCommandArgs commandArgs)
        {
            if (!CanExecute(commandArgs))
            {
                if (commandArgs != null)
                {
                    commandArgs.CommandExecutionSucceeded = false;
                }
                return;
            }
            // The last argument is the negation of Periodically, so a periodic request passes
            // false and a one-shot request passes true.
            commandArgs.CommandExecutionSucceeded = CommandManager.Controller.NetworkManager.ChangeNetworkScheduleTable(commandArgs.ScheduleTable.Network, commandArgs.ScheduleTable.Index, !commandArgs.Periodically);
            // base.Execute runs even when the network manager reports failure.
            base.Execute(commandArgs);
        }

        #endregion
    }
}
