/*
 * Adds entries to and removes them from an IPropertyListContainer and mirrors each change to the
 * runtime kernel. Execute checks CanExecute, changes the container inside a try block that turns
 * any exception into a failed result, and calls base Execute only after success; because these
 * commands opt in through CanExecuteOnRuntimeKernel, base Execute then sends the runtime command
 * built by GetRuntimeCommand while a measurement runs. The three concrete add commands also build,
 * for GetInitialRuntimeCommands, an add runtime command for each entry already in the controller's
 * data.
 */
using System;
using System.Collections.Generic;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.CommandArgs;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.RuntimeCommands;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Commands
{
    internal class RemoveInteractiveSchedulerEntryCommand<T> : InteractiveCommand<InteractiveSchedulerEntryCommandArgs<T>>
        where T : IPropertyList
    {
        /// <summary>
        /// Opting in makes base Execute send a remove runtime command after a successful local
        /// removal while a measurement runs.
        /// </summary>
        public override bool CanExecuteOnRuntimeKernel
        {
            get { return true; }
        }

        /// <summary>
        /// Both controller event handlers skip raising CanExecuteChanged for these commands.
        /// </summary>
        protected override EventTriggers TriggerExecuteChangedOn
        {
            get { return EventTriggers.None; }
        }

        public RemoveInteractiveSchedulerEntryCommand(InteractiveCommandManager commandManager)
            : base(commandManager)
        {
        }

        public override bool CanExecute(InteractiveSchedulerEntryCommandArgs<T> commandArgs)
        {
            // The Contains test makes a second removal of the same entry fail instead of reaching
            // Remove.
            return commandArgs != null && commandArgs.Container != null && commandArgs.Entry != null 
                && commandArgs.Container.Contains(commandArgs.Entry) && base.CanExecute(commandArgs);
        }

        public override void Execute(InteractiveSchedulerEntryCommandArgs<T> commandArgs)
        {
            if (!CanExecute(commandArgs))
            {
                if (commandArgs != null)
                {
                    commandArgs.CommandExecutionSucceeded = false;
                }
                return;
            }

            // On an exception the method returns before base.Execute, so the runtime kernel is
            // told only of changes made locally.
            try
            {
                commandArgs.Container.Remove(commandArgs.Entry);
                commandArgs.CommandExecutionSucceeded = true;
            }
            catch
            {
                commandArgs.CommandExecutionSucceeded = false;
                return;
            }

            base.Execute(commandArgs);
        }

        public override IRuntimeCommand GetRuntimeCommand(InteractiveSchedulerEntryCommandArgs<T> args)
        {
            // Only entries that also implement IRuntimeConfigurationEntry have a runtime form;
            // others get the base null, so base Execute sends nothing for them.
            if (args == null || args.Container == null || args.Entry == null 
                || !(args.Entry is IRuntimeConfigurationEntry))
            {
                return base.GetRuntimeCommand(args);
            }

            // Only the entry reaches the runtime command; Container and Index affect only the
            // local change.
            return new RemoveInteractiveSchedulerEntryRuntimeCommand((IRuntimeConfigurationEntry)args.Entry);
        }
    }

    internal abstract class AddInteractiveSchedulerEntryCommand<T> : InteractiveCommand<InteractiveSchedulerEntryCommandArgs<T>>
        where T : IPropertyList
    {
        public override bool CanExecuteOnRuntimeKernel
        {
            get { return true; }
        }

        protected override EventTriggers TriggerExecuteChangedOn
        {
            get { return EventTriggers.None; }
        }

        protected AddInteractiveSchedulerEntryCommand(InteractiveCommandManager commandManager)
            : base(commandManager)
        {
        }

        public override bool CanExecute(InteractiveSchedulerEntryCommandArgs<T> commandArgs)
        {
            // Refusing an entry the container already holds keeps the same entry from being added
            // twice.
            return commandArgs != null && base.CanExecute(commandArgs) && commandArgs.Container != null 
                && commandArgs.Entry != null && !commandArgs.Container.Contains(commandArgs.Entry);
        }

        public override void Execute(InteractiveSchedulerEntryCommandArgs<T> commandArgs)
        {
            if (!CanExecute(commandArgs))
            {
                if (commandArgs != null)
                {
                    commandArgs.CommandExecutionSucceeded = false;
                }
                return;
            }

            try
            {
                // For example, with Count 3, Index -1 or 4 appends, while 0 to 3 goes to Insert at
                // that position.
                if (commandArgs.Index < 0 || commandArgs.Index > commandArgs.Container.Count)
                {
                    commandArgs.Container.Add(commandArgs.Entry);
                }
                else
                {
                    commandArgs.Container.Insert(commandArgs.Index, commandArgs.Entry);
                }
                commandArgs.CommandExecutionSucceeded = true;
            }
            catch
            {
                // Add or Insert threw; the result is failure and nothing is sent to the runtime
                // kernel.
                commandArgs.CommandExecutionSucceeded = false;
                return;
            }

            base.Execute(commandArgs);
        }

        public override IRuntimeCommand GetRuntimeCommand(InteractiveSchedulerEntryCommandArgs<T> args)
        {
            if (args == null || args.Container == null || args.Entry == null
                || !(args.Entry is IRuntimeConfigurationEntry))
            {
                return base.GetRuntimeCommand(args);
            }

            // As for removal, the runtime command receives the entry alone, without its container
            // or index.
            return new AddInteractiveSchedulerEntryRuntimeCommand((IRuntimeConfigurationEntry)args.Entry);
        }
    }

    internal class AddSlotEntryCommand : AddInteractiveSchedulerEntryCommand<ISlot>
    {
        public AddSlotEntryCommand(InteractiveCommandManager commandManager)
            : base(commandManager)
        {
        }

        /// <summary>
        /// Walks every network, each of its schedule tables and each table's slots, passing the
        /// slot's own table as container; GetRuntimeCommand ignores the -1 index, and a slot that
        /// is not an IRuntimeConfigurationEntry adds a null item to the list.
        /// </summary>
        public override System.Collections.Generic.IList<IRuntimeCommand> GetInitialRuntimeCommands()
        {
            System.Collections.Generic.List<IRuntimeCommand> commands = new System.Collections.Generic.List<IRuntimeCommand>();
            foreach (INetwork network in CommandManager.Controller.Data.Networks)
            {
                foreach (IScheduleTable scheduleTable in network.ScheduleTables)
                {
                    foreach (ISlot slot in scheduleTable.Slots)
                    {
                        commands.Add(GetRuntimeCommand(
                            new InteractiveSchedulerEntryCommandArgs<ISlot>(slot, scheduleTable.Slots, -1)));
                    }
                }
            }
            return commands;
        }
    }

    internal class AddScheduleTableEntryCommand : AddInteractiveSchedulerEntryCommand<IScheduleTable>
    {
        public AddScheduleTableEntryCommand(InteractiveCommandManager commandManager)
            : base(commandManager)
        {
        }

        /// <summary>
        /// One add command per schedule table of every network, with the network's table list as
        /// container; a table that is not an IRuntimeConfigurationEntry adds a null item.
        /// </summary>
        public override System.Collections.Generic.IList<IRuntimeCommand> GetInitialRuntimeCommands()
        {
            System.Collections.Generic.List<IRuntimeCommand> commands = new System.Collections.Generic.List<IRuntimeCommand>();
            foreach (INetwork network in CommandManager.Controller.Data.Networks)
            {
                foreach (IScheduleTable scheduleTable in network.ScheduleTables)
                {
                    commands.Add(GetRuntimeCommand(
                        new InteractiveSchedulerEntryCommandArgs<IScheduleTable>(scheduleTable, network.ScheduleTables, -1)));
                }
            }
            return commands;
        }
    }

    internal class AddNetworkEntryCommand : AddInteractiveSchedulerEntryCommand<INetwork>
    {
        public AddNetworkEntryCommand(InteractiveCommandManager commandManager)
            : base(commandManager)
        {
        }

        /// <summary>
        /// One add command per network, with the data's network list as container; a network that
        /// is not an IRuntimeConfigurationEntry adds a null item.
        /// </summary>
        public override System.Collections.Generic.IList<IRuntimeCommand> GetInitialRuntimeCommands()
        {
            System.Collections.Generic.List<IRuntimeCommand> commands = new System.Collections.Generic.List<IRuntimeCommand>();
            foreach (INetwork network in CommandManager.Controller.Data.Networks)
            {
                commands.Add(GetRuntimeCommand(
                    new InteractiveSchedulerEntryCommandArgs<INetwork>(network, CommandManager.Controller.Data.Networks, -1)));
            }
            return commands;
        }
    }
}
