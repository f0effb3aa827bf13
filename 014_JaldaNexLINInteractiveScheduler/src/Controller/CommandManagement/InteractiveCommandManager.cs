/*
 * Creates one instance of each interactive scheduler command, passing this manager as the context,
 * and exposes each through a typed property. Commands read controller state (activation, CANoe,
 * measurement, read-only, runtime client index) through the manager's pass-through properties. An
 * internal list keeps the commands in construction order. GetInitialRuntimeConfigurationCommands
 * joins each command's initial runtime commands in that order, and Dispose disposes the commands
 * in the same order and then empties the list. RuntimeCommandInterface stays null until
 * SetRuntimeCommandInterface assigns it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Commands;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.CommandArgs;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement
{
    internal class InteractiveCommandManager : IInteractiveCommandManager, IDisposable
    {

        #region Members

        /// <summary>
        /// Holds every command built in the constructor, in creation order. Only commands in this
        /// list are queried for initial commands and disposed, so a command assigned to a property
        /// but not added here would be skipped by both.
        /// </summary>
        private readonly List<IInteractiveCommand> mInteractiveCommands;

        #endregion

        #region Properties

        public InteractiveSchedulerController Controller { get; private set; }

        public ICommandInterface RuntimeCommandInterface { get; private set; }

        // the flag to check whether this block is active and selected
        public bool IsBlockActivatedAndSelected
        {
            get
            {
                return Controller.ActivatedAndSelected;
            }
        }

        public bool IsCANoe
        {
            get
            {
                return Controller.IsCANoe;
            }
        }

        public bool IsMeasurementRunning
        {
            get
            {
                return Controller.IsMeasurementRunning;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return Controller.IsReadOnly;
            }
        }
        
        public uint RuntimeClientIndex
        {
            get
            {
                // Reads the controller's native configuration on every access, so the value is
                // never cached here.
                return Controller.NativeConfiguration.RuntimeNodeClientIndex;
            }
        }

        public IInteractiveCommand<ShowHelpCommandArgs> ShowHelpCommand { get; private set; }
        
        public IInteractiveCommand<ChangePropertyValueCommandArgs> ChangePropertyValueCommand { get; private set; }

        public IInteractiveCommand<ChangeScheduleTableCommandArgs> ChangeScheduleTableCommand { get; private set; }

        public IInteractiveCommand<InteractiveSchedulerEntryCommandArgs<INetwork>> AddNetworkEntryCommand { get; private set; }

        public IInteractiveCommand<InteractiveSchedulerEntryCommandArgs<INetwork>> RemoveNetworkEntryCommand { get; private set; }

        public IInteractiveCommand<InteractiveSchedulerEntryCommandArgs<IScheduleTable>> AddScheduleTableEntryCommand { get; private set; }

        public IInteractiveCommand<InteractiveSchedulerEntryCommandArgs<IScheduleTable>> RemoveScheduleTableEntryCommand { get; private set; }

        public IInteractiveCommand<InteractiveSchedulerEntryCommandArgs<ISlot>> AddSlotEntryCommand { get; private set; }

        public IInteractiveCommand<InteractiveSchedulerEntryCommandArgs<ISlot>> RemoveSlotEntryCommand { get; private set; }

        public IInteractiveCommand<ToggleCaplFilterCommandArgs> ToggleCaplFilterCommand { get; private set; }

        public IInteractiveCommand<ChangeSleepStateCommandArgs> ChangeSleepStateCommand { get; private set; }
        
        public IInteractiveCommand<ChangeSchedulerStateCommandArgs> ChangeSchedulerStateCommand { get; private set; }
        
        public IInteractiveCommand<ToggleMasterSimulationCommandArgs> ToggleMasterSimulationCommand { get; private set; }
        
        public IInteractiveCommand<ToggleMasterModeCommandArgs> ToggleMasterModeCommand { get; private set; }

        #endregion

        #region Construction / Destruction

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Virtual method is used only in private members ==> Call in constructor is safe!")]
        public InteractiveCommandManager(InteractiveSchedulerController controller)
        {
            // Checked first because every pass-through property dereferences Controller and would
            // fail later on null.
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }
            Controller = controller;

            // Created before any command so the Add calls below have a list to fill.
            mInteractiveCommands = new List<IInteractiveCommand>();

            // create command objects
            ShowHelpCommand = new ShowHelpCommand(this);
            // Each command gets this manager while construction is still running. A command's
            // constructor therefore sees only the properties assigned before it, and
            // RuntimeCommandInterface is still null at that point.
            mInteractiveCommands.Add(ShowHelpCommand);

            ChangePropertyValueCommand = new ChangePropertyValueCommand(this);
            mInteractiveCommands.Add(ChangePropertyValueCommand);

            ChangeScheduleTableCommand = new ChangeScheduleTableCommand(this);
            mInteractiveCommands.Add(ChangeScheduleTableCommand);

            AddNetworkEntryCommand = new AddNetworkEntryCommand(this);
            mInteractiveCommands.Add(AddNetworkEntryCommand);

            // Removal for networks, schedule tables and slots uses one generic class parameterised
            // by entry type, while each addition has its own class.
            RemoveNetworkEntryCommand = new RemoveInteractiveSchedulerEntryCommand<INetwork>(this);
            mInteractiveCommands.Add(RemoveNetworkEntryCommand);

            AddScheduleTableEntryCommand = new AddScheduleTableEntryCommand(this);
            mInteractiveCommands.Add(AddScheduleTableEntryCommand);

            RemoveScheduleTableEntryCommand = new RemoveInteractiveSchedulerEntryCommand<IScheduleTable>(this);
            mInteractiveCommands.Add(RemoveScheduleTableEntryCommand);

            AddSlotEntryCommand = new AddSlotEntryCommand(this);
            mInteractiveCommands.Add(AddSlotEntryCommand);

            RemoveSlotEntryCommand = new RemoveInteractiveSchedulerEntryCommand<ISlot>(this);
            mInteractiveCommands.Add(RemoveSlotEntryCommand);

            ToggleCaplFilterCommand = new ToggleCaplFilterCommand(this);
            mInteractiveCommands.Add(ToggleCaplFilterCommand);

            ChangeSleepStateCommand = new ChangeSleepStateCommand(this);
            mInteractiveCommands.Add(ChangeSleepStateCommand);

            ChangeSchedulerStateCommand = new ChangeSchedulerStateCommand(this);
            mInteractiveCommands.Add(ChangeSchedulerStateCommand);
            
            ToggleMasterSimulationCommand = new ToggleMasterSimulationCommand(this);
            mInteractiveCommands.Add(ToggleMasterSimulationCommand);
            
            ToggleMasterModeCommand = new ToggleMasterModeCommand(this);
            mInteractiveCommands.Add(ToggleMasterModeCommand);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds a new list on each call. The result follows list order: if ShowHelpCommand yields
        /// 0 commands and ChangePropertyValueCommand yields 2, those 2 come first. After Dispose
        /// the result is empty because the list has been cleared.
        /// </summary>
        public IList<ICommand> GetInitialRuntimeConfigurationCommands()
        {
            //Assemble list of all initial commands of all interactive command objects
            List<ICommand> commands = new List<ICommand>();

            foreach (IInteractiveCommand command in mInteractiveCommands)
            {
                commands.AddRange(command.GetInitialRuntimeCommands());
            }

            return commands;
        }

        public void SetRuntimeCommandInterface(ICommandInterface commandInterface)
        {
            // Has no null check, so null is accepted and replaces any interface set earlier.
            RuntimeCommandInterface = commandInterface;
        }

        protected virtual void Dispose(bool disposing)
        {
            // When disposing is false nothing is released, because the only resources held are the
            // command objects.
            if (disposing)
            {
                foreach (IInteractiveCommand command in mInteractiveCommands)
                {
                    command.Dispose();
                }

                // Clearing the list means a second Dispose call does not dispose the commands
                // again. The typed properties still refer to the disposed commands afterwards.
                mInteractiveCommands.Clear();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
