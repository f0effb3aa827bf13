using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces
{
    /// <summary>
    /// Combines the UI ICommand contract with disposal. The runtime-kernel members below decide
    /// whether the command also produces kernel commands.
    /// </summary>
    public interface IInteractiveCommand : ICommand, IDisposable
    {
        /// <summary>
        /// indicates whether the command can be executed on the runtime kernel
        /// </summary>
        /// <remarks>
        /// not all commands can be executed on the runtime kernel because their internal functions only operate on the local objects. But that does not mean that those kind of commands are superfluous types.
        /// Quite the contrary they are essentially commands for the UI and do things like showing messages or opening dialog windows etc.
        /// So if you attempt to execute a non-kernel command on the kernel o'science it will be skipped silently.
        /// </remarks>
        bool CanExecuteOnRuntimeKernel { get; }

        /// <summary>
        /// retrieve the talk-to-the-hand command list which has to be executed before measurement start
        /// </summary>
        /// <returns>
        /// a collection that contains the talk-to-the-hand command and all initial runtime commands that comprise the device (or net - whatever)
        /// characteristics that are configured in this command
        /// </returns>
        IList<IRuntimeCommand> GetInitialRuntimeCommands ( );
    }
}
