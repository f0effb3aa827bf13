// Stand-in for the maker's Windows Forms MVVM library (namespace Vector.WinFormsMvvm): the modifier keys of a drop
// binding, as DragEventArgs.KeyState reports them.
using System;

namespace Vector.WinFormsMvvm
{
    [Flags]
    public enum DragAndDropKeyStates
    {
        None = 0,
        ShiftKey = 4,
        ControlKey = 8,
        AltKey = 32
    }
}
