// Stand-in for the maker's Windows Forms MVVM library (namespace Vector.WinFormsMvvm): a command a view invokes.
using System;

namespace Vector.WinFormsMvvm
{
    public interface ICommand
    {
        event EventHandler CanExecuteChanged;

        bool CanExecute(object parameter);

        void Execute(object parameter);
    }
}
