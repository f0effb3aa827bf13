/*
 * Base of the interactive commands: CanExecute compares the controller's current activation,
 * measurement and read-only state with a per-command permission mask, and the controller's change
 * events re-raise CanExecuteChanged as filtered by a per-command trigger mask. Subclasses add
 * their own checks and do their local work, then call base Execute, which forwards a runtime
 * command from GetRuntimeCommand only for commands that opt in and only while a measurement runs.
 * The object-typed overloads cast and forward to the typed ones, and Dispose removes the event
 * subscriptions made in the constructor.
 */
using System;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.CommandArgs;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Commands
{
    /// <summary>
    /// This is an attempt to abstract all necessary details that go into commands.
    /// </summary>
    /// <typeparam name="T">The command argument type.</typeparam>
    internal abstract class InteractiveCommand<T> : IInteractiveCommand<T> where T : InteractiveCommandArgs
    {
        #region Properties
        /// ################# ICommand ##################################################
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Commands that return true have the base Execute forward them to the runtime command
        /// interface; with the false default it returns at once.
        /// </summary>
        public virtual bool CanExecuteOnRuntimeKernel
        {
            get { return false; }
        }
        /// #############################################################################
        
        protected InteractiveCommandManager CommandManager
        {
            get;
            private set;
        }

        /// <summary>
        /// Each state check in CanExecute refuses when the bit for the controller's current side of
        /// that state is missing from this mask.
        /// </summary>
        protected virtual ExecutionPermissions CommandExecutionPermissions
        {
            get { return ExecutionPermissions.All; }
        }

        /// <summary>
        /// Selects which controller change events raise CanExecuteChanged; None silences both
        /// handlers.
        /// </summary>
        protected virtual EventTriggers TriggerExecuteChangedOn
        {
            get { return EventTriggers.All; }
        }
        #endregion

        #region Constructor & Destructor
        protected InteractiveCommand(InteractiveCommandManager commandManager)
        {
            if (commandManager == null)
            {
                throw new ArgumentNullException("commandManager");
            }

            CommandManager = commandManager;
            // The controller keeps a reference to this command through these handlers until
            // Dispose removes them.
            CommandManager.Controller.ActivatedAndSelectedChanged += Controller_ActivatedAndSelectedChanged;
            CommandManager.Controller.IsMeasurementRunningChanged += Controller_IsMeasurementRunningChanged;
        }
        #endregion

        #region Public Methods
        /// ################# ICommand #########################################################
        public virtual bool CanExecute(T commandArgs)
        {
            // Activation and measurement are each checked on both sides, so the mask needs a bit
            // for whichever side is current: with a measurement running MeasurementRunning is
            // required, with none running MeasurementStopped.
            if (CommandManager.Controller.ActivatedAndSelected
                && (CommandExecutionPermissions & ExecutionPermissions.BlockActivated) == 0)
            {
                return false;
            }
            
            if (!CommandManager.Controller.ActivatedAndSelected
                && (CommandExecutionPermissions & ExecutionPermissions.BlockDeactivated) == 0)
            {
                return false;
            }

            if (CommandManager.Controller.IsMeasurementRunning
                && (CommandExecutionPermissions & ExecutionPermissions.MeasurementRunning) == 0)
            {
                return false;
            }

            if (!CommandManager.Controller.IsMeasurementRunning
                && (CommandExecutionPermissions & ExecutionPermissions.MeasurementStopped) == 0)
            {
                return false;
            }

            // Read-only is one-sided: the ReadOnly bit matters only while the controller is
            // read-only.
            if (CommandManager.Controller.IsReadOnly
                && (CommandExecutionPermissions & ExecutionPermissions.ReadOnly) == 0)
            {
                return false;
            }

            return true;
        }

        public virtual void Execute(T commandArgs)
        {
            // Gates on the command manager's IsMeasurementRunning, not the controller flag that
            // CanExecute reads.
            if (!CanExecuteOnRuntimeKernel
                || (CommandManager == null)
                || (CommandManager.RuntimeCommandInterface == null)
                || !CommandManager.IsMeasurementRunning)
            {
                return;
            }

            // Generate the runtime command.
            IRuntimeCommand runtimeCommand = GetRuntimeCommand(commandArgs);
            // Null, the default of GetRuntimeCommand, means the arguments have no runtime form and
            // nothing is sent.
            if (runtimeCommand == null)
            {
                return;
            }
            // Execute the command.
            CommandManager.RuntimeCommandInterface.ExecuteCommand(runtimeCommand);
        }

        public virtual bool CanExecute(object parameter)
        {
            // A null or differently typed parameter yields false here and makes Execute do
            // nothing.
            T commandArgs = parameter as T;
            return commandArgs != null && CanExecute(commandArgs);
        }

        public virtual void Execute(object parameter)
        {
            T commandArgs = parameter as T;
            if (commandArgs != null)
            {
                Execute(commandArgs);
            }
        }

        /// ################# IInteractiveCommand ##################################################
        public virtual IRuntimeCommand GetRuntimeCommand(T args)
        {
            return null;
        }

        /// <summary>
        /// Empty by default; the add-entry subclasses build one runtime command per existing entry.
        /// </summary>
        public virtual System.Collections.Generic.IList<IRuntimeCommand> GetInitialRuntimeCommands()
        {
            return new System.Collections.Generic.List<IRuntimeCommand>();
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Hook for subclasses; Dispose calls it before it removes the event handlers.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        protected virtual void OnCanExecuteChanged()
        {
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Private Methods
        private void Controller_ActivatedAndSelectedChanged(object sender, EventArgs e)
        {
            if ((TriggerExecuteChangedOn & EventTriggers.BlockActivationChanged) != 0)
            {
                OnCanExecuteChanged();
            }
        }

        private void Controller_IsMeasurementRunningChanged(object sender, EventArgs e)
        {
            if ((TriggerExecuteChangedOn & EventTriggers.MeasurementRunStateChanged) != 0)
            {
                OnCanExecuteChanged();
            }
        }
        #endregion

        public void Dispose()
        {
            Dispose(true);
            CommandManager.Controller.ActivatedAndSelectedChanged -= Controller_ActivatedAndSelectedChanged;
            CommandManager.Controller.IsMeasurementRunningChanged -= Controller_IsMeasurementRunningChanged;
            GC.SuppressFinalize(this);
        }
    }
}
