/*
 * Starts or stops a LIN network's scheduler. CanExecute applies the base permission checks and
 * then the network checks; Execute repeats CanExecute, asks the controller's network manager for
 * the requested state and stores the returned result in the arguments.
 */
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.CommandArgs;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Controller;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Commands
{
    /// <summary>
    /// The command starts or stops the scheduler of a network.
    /// </summary>
    internal class ChangeSchedulerStateCommand : InteractiveCommand<ChangeSchedulerStateCommandArgs>    
    {
        protected override ExecutionPermissions CommandExecutionPermissions
        {
            // Removing BlockDeactivated and ReadOnly makes the base check refuse the command while
            // the controller is not activated and selected, or while it is read-only.
            get { return ExecutionPermissions.All & ~(ExecutionPermissions.BlockDeactivated | ExecutionPermissions.ReadOnly); }
        }

        public ChangeSchedulerStateCommand(InteractiveCommandManager commandManager)
			: base(commandManager)
		{
		}

        public override bool CanExecute(ChangeSchedulerStateCommandArgs commandArgs)
        {
            if (!base.CanExecute(commandArgs) || commandArgs == null || commandArgs.Network == null)
            {
                return false;
            }

            if (commandArgs.Network.Channel.BusType != JaldaNex.BusType.BusType_LIN)
            {
                return false;
            }

            // Needs a positive channel number, a request that changes the state and scheduler
            // control permission; for example, a Stopped network with StopScheduler false gives
            // true != false and passes, while StopScheduler true gives true != true and fails.
            return commandArgs.Network.Channel.ChannelNumber > 0
                && (commandArgs.Network.CurrentState.SchedulerState == SchedulerState.Stopped)
                     != commandArgs.StopScheduler
                && commandArgs.Network.Permissions.CanControlScheduler;
        }

        public override void Execute(ChangeSchedulerStateCommandArgs commandArgs)
        {
            if (!CanExecute(commandArgs))
            {
                if (commandArgs != null)
                {
                    commandArgs.CommandExecutionSucceeded = false;
                }
                return;
            }

            // Start or stop the network.
            commandArgs.CommandExecutionSucceeded = 
                CommandManager.Controller.NetworkManager.SetNetworkSchedulerState(
                commandArgs.Network, 
                commandArgs.StopScheduler ? SchedulerState.Stopped : SchedulerState.Started);
            // CanExecuteOnRuntimeKernel keeps its false default here, so the base call sends
            // nothing.
            base.Execute(commandArgs);
        }
    }
}
