// Stand-in for the maker's Windows Forms MVVM library (namespace Vector.WinFormsMvvm): runs commands.
namespace Vector.WinFormsMvvm
{
    public static class CommandHelpers
    {
        /// <summary>
        /// Runs the command with the parameter if it can run; returns whether it ran.
        /// </summary>
        public static bool ExecuteCommandIfCanExecuteTrue(ICommand command, object parameter)
        {
            if (command == null || !command.CanExecute(parameter))
            {
                return false;
            }
            command.Execute(parameter);
            return true;
        }
    }
}
