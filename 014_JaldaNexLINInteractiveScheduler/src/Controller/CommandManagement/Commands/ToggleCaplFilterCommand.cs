/*
 * Inverts one or both CAPL filter flags stored in the controller's settings, then sends both
 * current values to the controller. The args choose which flags to invert. CanExecute adds only a
 * null check to the base permission test, and Execute marks failure on non-null args when that
 * check fails.
 */
using System;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.CommandArgs;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Commands
{
    /// <summary>
    /// An <see cref="ICommand"/> object for toggling the CAPL Filter Settings.
    /// </summary>
    class ToggleCaplFilterCommand : InteractiveCommand<ToggleCaplFilterCommandArgs>
    {
        #region Properties

        protected override ExecutionPermissions CommandExecutionPermissions
        {
            get
            {
                return ~(ExecutionPermissions)0x12;
            }
        }

        /// <summary>
        /// CanExecute is re-evaluated when block activation changes.
        /// </summary>
        protected override EventTriggers TriggerExecuteChangedOn
        {
            get { return EventTriggers.BlockActivationChanged; }
        }

        #endregion

        #region Constructors

        public ToggleCaplFilterCommand(InteractiveCommandManager commandManager)
            : base(commandManager)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns a <see cref="Boolean"/> which specifies if the command can be executed.
        /// <seealso cref="CanExecuteChangedHandler"/>
        /// </summary>
        /// <param name="param">A ToggleCaplFilterCommandArgs object which can contain command parameters.</param>
        public override bool CanExecute(ToggleCaplFilterCommandArgs commandArgs)
        {
            // Null args are rejected before base.CanExecute is called, so the base check never
            // sees null here.
            return commandArgs != null &&
                   base.CanExecute(commandArgs);
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="param">A ToggleCaplFilterCommandArgs object which can contain command parameters.</param>
        public override void Execute(ToggleCaplFilterCommandArgs commandArgs)
        {
            if (!CanExecute(commandArgs))
            {
                if (commandArgs != null)
                {
                    commandArgs.CommandExecutionSucceeded = false;
                }
                return;
            }
            // Each flag is inverted on its own. If neither toggle is requested, no setting
            // changes, but the current values are still sent below.
            if (commandArgs.ToggleFilterCaplMasterCommands)
            {
                CommandManager.Controller.Data.Settings.CaplFilterSettings.FilterCaplMasterCommands = !CommandManager.Controller.Data.Settings.CaplFilterSettings.FilterCaplMasterCommands;
            }
            if (commandArgs.ToggleFilterCaplSchedulerCommands)
            {
                CommandManager.Controller.Data.Settings.CaplFilterSettings.FilterCaplSchedulerCommands = !CommandManager.Controller.Data.Settings.CaplFilterSettings.FilterCaplSchedulerCommands;
            }
            // Both flags are sent every time, whichever were toggled, so the controller receives
            // the full filter state. The scheduler flag is the first argument and the master flag
            // the second.
            CommandManager.Controller.SetCaplCommandFilters(CommandManager.Controller.Data.Settings.CaplFilterSettings.FilterCaplSchedulerCommands,
                                                            CommandManager.Controller.Data.Settings.CaplFilterSettings.FilterCaplMasterCommands);

            // Success is set without reading any result from SetCaplCommandFilters, and
            // base.Execute is not called.
            commandArgs.CommandExecutionSucceeded = true;
        }
        #endregion
    }
}
