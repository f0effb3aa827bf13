using System;
using System.Linq;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.CommandArgs;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Commands
{
    /// <summary>
    /// An <see cref="ICommand"/> object for toggling the master mode.
    /// </summary>
    class ToggleMasterModeCommand : InteractiveCommand<ToggleMasterModeCommandArgs>
    {
        #region Members

        /// <summary>
        /// Set while a master mode change is pending. It blocks re-execution until a MasterMode
        /// property change clears it in Networks_PropertyChanged.
        /// </summary>
        bool                                mCommandExecuting;
        /// <summary>
        /// The first network in the list. It is the only network whose master mode this command
        /// reads and switches.
        /// </summary>
        INetwork                            mCurrentMasterControllingNetwork;

        #endregion

        #region Properties

        protected override ExecutionPermissions CommandExecutionPermissions
        {
            get
            {
                return ExecutionPermissions.BlockActivated |
                       ExecutionPermissions.MeasurementRunning;
            }
        }

        #endregion

        #region Constructors

        public ToggleMasterModeCommand(InteractiveCommandManager commandManager)
            : base(commandManager)
        {
            // Subscribing here means Dispose must unsubscribe, or the network list keeps this
            // command alive.
            mCurrentMasterControllingNetwork = CommandManager.Controller.Data.Networks.FirstOrDefault();
            CommandManager.Controller.Data.Networks.PropertyChanged += Networks_PropertyChanged;
            CommandManager.Controller.Data.Networks.ListChanged += Networks_ListChanged;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a <see cref="Boolean"/> which specifies if the command can be executed.
        /// <seealso cref="CanExecuteChangedHandler"/>
        /// </summary>
        /// <param name="param">An ToggleMasterModeCommandArgs object which can contain command parameters.</param>
        public override bool CanExecute(ToggleMasterModeCommandArgs commandArgs)
        {
            if (commandArgs != null)
            {
                // The args report the current state on every query, even when the command turns
                // out not to be executable.
                commandArgs.IsMasterModeActive = (mCurrentMasterControllingNetwork != null) && (mCurrentMasterControllingNetwork.CurrentState.MasterMode == MasterMode.Active);
            }
            else
            {
                return false;
            }
            return base.CanExecute(commandArgs) &&
                   !mCommandExecuting &&
                   CommandManager.IsCANoe &&
                   (mCurrentMasterControllingNetwork != null) &&
                   mCurrentMasterControllingNetwork.Permissions.CanSwitchMasterMode;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="param">An ToggleMasterModeCommandArgs object which can contain command parameters.</param>
        public override void Execute(ToggleMasterModeCommandArgs commandArgs)
        {
            if (!CanExecute(commandArgs))
            {
                if (commandArgs != null)
                {
                    commandArgs.CommandExecutionSucceeded = false;
                }
                return;
            }
            // Any state other than Active switches to Active. Only Active switches to Inactive.
            MasterMode masterMode = (mCurrentMasterControllingNetwork.CurrentState.MasterMode == MasterMode.Active) ? MasterMode.Inactive : MasterMode.Active;
            mCommandExecuting = true;
            // Raised before the switch so the UI disables the command while mCommandExecuting is
            // set.
            OnCanExecuteChanged();
            bool switchSucceeded = false;
            try
            {
                switchSucceeded = CommandManager.Controller.NetworkManager.SetNetworkMasterMode(mCurrentMasterControllingNetwork, masterMode);
            }
            finally
            {
                if (!switchSucceeded)
                {
                    mCommandExecuting = false;
                    OnCanExecuteChanged();
                }
            }
            commandArgs.CommandExecutionSucceeded = switchSucceeded;
            base.Execute(commandArgs);
        }

        #endregion

        #region Methods from/for Disposable

        /// <summary>
        /// Releases all resources..
        /// </summary>
        /// <param name="disposing"><see langword="true"/> to release both managed and native resources; <see langword="false"/> to release only native resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CommandManager.Controller.Data.Networks.PropertyChanged -= Networks_PropertyChanged;
                CommandManager.Controller.Data.Networks.ListChanged -= Networks_ListChanged;
            }
            //Call the Dispose of base class
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Refreshes the <see cref="mCurrentMasterControllingNetwork"/> field.
        /// </summary>
        private void RefreshCurrentMasterControllingNetwork()
        {
            INetwork oldNetwork = mCurrentMasterControllingNetwork;
            // The first network is re-read only on additions and deletions. Reordering or
            // replacing an item does not reach this method.
            INetwork newNetwork = CommandManager.Controller.Data.Networks.FirstOrDefault();
            if (newNetwork == oldNetwork)
            {
                return;
            }
            mCurrentMasterControllingNetwork = newNetwork;
            OnCanExecuteChanged();
        }
        #endregion

        #region EventHandler

        private void Networks_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded ||
                e.ListChangedType == System.ComponentModel.ListChangedType.ItemDeleted)
            {
                RefreshCurrentMasterControllingNetwork();
            }
        }

        void Networks_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            ExtendedPropertyChangedEventArgs extendedPropertyChangedEventArgs = e as ExtendedPropertyChangedEventArgs;
            if (extendedPropertyChangedEventArgs != null && extendedPropertyChangedEventArgs.OldPropertyValue != null)
            {
                // Any changed property whose old value was a MasterMode counts as completion of
                // the pending switch, whichever network raised it.
                if (extendedPropertyChangedEventArgs.OldPropertyValue.GetType() == typeof(MasterMode))
                {
                    //This makes sure that the command can be re executed if it was not allowed to execute directly after the execution
                    mCommandExecuting = false;
                    OnCanExecuteChanged();
                }
            }
        }
        #endregion
    }
}
