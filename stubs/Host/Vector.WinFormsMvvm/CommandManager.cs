// Stand-in for the maker's Windows Forms MVVM library (namespace Vector.WinFormsMvvm): asks the bound controls to
// query their commands' CanExecute again.
using System;

namespace Vector.WinFormsMvvm
{
    public static class CommandManager
    {
        /// <summary>
        /// Raised by SuggestRequery; bindings update the Enabled state of their controls.
        /// </summary>
        public static event EventHandler RequerySuggested;

        public static void SuggestRequery()
        {
            EventHandler handler = RequerySuggested;
            if (handler != null)
            {
                handler(null, EventArgs.Empty);
            }
        }
    }
}
