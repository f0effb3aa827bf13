// Stand-in for the maker's Windows Forms MVVM library (namespace Vector.WinFormsMvvm): which command a drop with an
// effect and key state runs.
using System;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace Vector.WinFormsMvvm
{
    public class DropBindingDefinition
    {
        public DropBindingDefinition(DragDropEffects effect, DragAndDropKeyStates keyStates, Expression<Func<ICommand>> command)
        {
            Effect = effect;
            KeyStates = keyStates;
            Command = command.Compile();
        }

        public DragDropEffects Effect { get; private set; }

        public DragAndDropKeyStates KeyStates { get; private set; }

        public Func<ICommand> Command { get; private set; }
    }
}
