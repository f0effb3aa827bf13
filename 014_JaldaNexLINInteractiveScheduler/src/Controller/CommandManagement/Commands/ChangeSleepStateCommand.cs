using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.CommandArgs;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Commands
{
    /// <summary>
    /// The command remotely sets the network into sleep or wakeup.
    /// </summary>
    internal class ChangeSleepStateCommand : InteractiveCommand<ChangeSleepStateCommandArgs>
    {
        /// <summary>
        /// Allowed in every state except while the block is deactivated or the configuration is
        /// read-only, because both base checks test for a missing flag.
        /// </summary>
        protected override ExecutionPermissions CommandExecutionPermissions
        {
            get { return ExecutionPermissions.All & ~(ExecutionPermissions.BlockDeactivated | ExecutionPermissions.ReadOnly); }
        }

        public ChangeSleepStateCommand(InteractiveCommandManager commandManager)
            : base(commandManager)
        {
        }

        /// <summary>
        /// Waking an awake network is allowed; only a second go-to-sleep on an asleep network is
        /// refused.
        /// </summary>
        public override bool CanExecute(ChangeSleepStateCommandArgs commandArgs)
        {
            // Sending the network to sleep is not permitted if the network is already asleep.
            if (commandArgs == null || commandArgs.Network == null
                || commandArgs.Network.CurrentState.SleepState == SleepState.Asleep && commandArgs.SendGoToSleepCommand == true
                || !base.CanExecute(commandArgs))
            {
                // The base permission check runs last here, after the argument checks, so null
                // args never reach it.
                return false;
            }
            // Sending a header requires a network for which the access permissions have been set.
            return !CommandManager.Controller.IsMeasurementRunning
                   || commandArgs.SendGoToSleepCommand == false
                   || commandArgs.Network.Permissions.CanSendHeader;
        }

        /// <summary>
        /// Execute checks CanExecute again itself, so a caller that skipped CanExecute still cannot
        /// change the state.
        /// </summary>
        public override void Execute(ChangeSleepStateCommandArgs commandArgs)
        {
            if (!CanExecute(commandArgs))
            {
                if (commandArgs != null)
                {
                    commandArgs.CommandExecutionSucceeded = false;
                }
                return;
            }

            // Set the state.
            commandArgs.CommandExecutionSucceeded = 
                CommandManager.Controller.NetworkManager.SetNetworkSleepState(
                commandArgs.Network,
                commandArgs.SendGoToSleepCommand ? SleepState.Asleep : SleepState.Awake);
            // The base call only forwards to the runtime kernel when CanExecuteOnRuntimeKernel is
            // true, which this command leaves false.
            base.Execute(commandArgs);
        }
    }
}
