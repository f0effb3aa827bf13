/*
 * Argument objects for the interactive commands: each subclass carries the inputs of one command,
 * and the shared base adds the flag through which a command's Execute reports its outcome back on
 * the same object. Every shown constructor gives all its parameters defaults, so an argument
 * object can be built empty and then filled through its settable properties; the remaining
 * subclasses rely on the implicit constructor.
 */
using System;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.CommandArgs
{
	public abstract class InteractiveCommandArgs
	{
		/// <summary>
		/// The commands' Execute methods set this to false when CanExecute rejects the arguments or
		/// the operation throws, and otherwise to the operation's result, so callers read it after
		/// Execute returns.
		/// </summary>
		public bool CommandExecutionSucceeded { get; set; }
        public object Tag { get; set; }
	}

    public class ChangeSleepStateCommandArgs : InteractiveCommandArgs
    {
        public INetwork Network { get; set; }
        /// <summary>
        /// True targets SleepState.Asleep and false SleepState.Awake when the sleep command
        /// executes.
        /// </summary>
        public bool SendGoToSleepCommand { get; set; }

        public ChangeSleepStateCommandArgs(INetwork network = null, bool sendGoToSleepCommand = false)
        {
            Network = network;
            SendGoToSleepCommand = sendGoToSleepCommand;
        }
    }

    public class ChangeSchedulerStateCommandArgs : InteractiveCommandArgs
    {
        public INetwork Network { get; set; }
        /// <summary>
        /// True requests Stopped and false Started; the scheduler command allows a start only while
        /// the network is Stopped and a stop only while it is in any other state.
        /// </summary>
        public bool StopScheduler { get; set; }

        public ChangeSchedulerStateCommandArgs(INetwork network = null, bool stopScheduler = false)
        {
            Network = network;
            StopScheduler = stopScheduler;
        }
    }

    public class InteractiveSchedulerEntryCommandArgs<T> : InteractiveCommandArgs where T : IPropertyList
    {
        public IPropertyListContainer Container { get; set; }
        public T Entry { get; set; }
        /// <summary>
        /// Defaults to -1. The add-entry command appends when Index is negative or above
        /// Container.Count and inserts at Index otherwise; for example, with three entries, 0 puts
        /// the new entry first and 5 appends it.
        /// </summary>
        public int Index { get; set; }

        public InteractiveSchedulerEntryCommandArgs(T entry = default(T), IPropertyListContainer container = null, int index = -1)
        {
            Entry = entry;
            Container = container;
            Index = index;
        }
    }

    public class ChangePropertyValueCommandArgs : InteractiveCommandArgs
    {
        public IPropertyList PropertyObject { get; set; }
        public string PropertyName { get; set; }
        public object Value { get; set; }

        public ChangePropertyValueCommandArgs
            (IPropertyList propertyObject = null, string propertyName = "", object value = null)
        {
            PropertyObject = propertyObject;
            PropertyName = propertyName;
            Value = value;
        }
    }

    public class ChangeScheduleTableCommandArgs : InteractiveCommandArgs
    {
        public IScheduleTable ScheduleTable { get; set; }
        public bool Periodically { get; set; }

        public ChangeScheduleTableCommandArgs(IScheduleTable scheduleTable = null, bool periodically = false)
        {
            ScheduleTable = scheduleTable;
            Periodically = periodically;
        }
    }

    public class ToggleMasterModeCommandArgs : InteractiveCommandArgs
    {
        public bool IsMasterModeActive { get; set; }
    }

    public class ToggleMasterSimulationCommandArgs : InteractiveCommandArgs
    {
        public INetwork Network { get; set; }

        public ToggleMasterSimulationCommandArgs(INetwork network = null)
        {
            Network = network;
        }
    }

    public class ShowHelpCommandArgs : InteractiveCommandArgs
    {
    }

    public class ToggleCaplFilterCommandArgs : InteractiveCommandArgs
    {
        public bool ToggleFilterCaplSchedulerCommands { get; set; }
        public bool ToggleFilterCaplMasterCommands { get; set; }
    }
}
