using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.CommandArgs;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Commands
{
    /// <summary>
    /// An <see cref="ICommand"/> object for causing the application to load and display the help for the Interactive Scheduler.
    /// </summary>
    class ShowHelpCommand : InteractiveCommand<ShowHelpCommandArgs>
    {
        #region Properties

        /// <summary>
        /// Specifies the event triggers which should cause the <see cref="CanExecuteChanged"/> event to fire.
        /// </summary>
        protected override EventTriggers TriggerExecuteChangedOn
        {
            // Availability depends only on whether the application exists, so no event needs to
            // re-query it.
            get { return EventTriggers.None; }
        }

        #endregion

        #region Constructor

        public ShowHelpCommand(InteractiveCommandManager commandManager)
            : base(commandManager)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a <see cref="Boolean"/> which specifies if the command can be executed.
        /// <seealso cref="CanExecuteChangedHandler"/>
        /// </summary>
        /// <param name="param">A ShowHelpCommandArgs object which can contain command parameters.</param>
        public override bool CanExecute(ShowHelpCommandArgs commandArgs)
        {
            // Application is checked first because Execute dereferences it whenever CanExecute
            // passes.
            return CommandManager.Controller.Application != null &&
                   base.CanExecute(commandArgs);
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="param">A ShowHelpCommandArgs object which can contain command parameters.</param>
        public override void Execute(ShowHelpCommandArgs commandArgs)
        {
            // Unlike the other commands, a refusal here does not set CommandExecutionSucceeded.
            if (CanExecute(commandArgs))
            {
                // The numeric argument identifies the help page for this panel and is passed
                // through unchanged.
                CommandManager.Controller.Application.ShowHelp(32254u);
            }
        }

        #endregion
    }
}
