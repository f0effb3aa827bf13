/*
 * Holds view-level settings as entries of a SerializablePropertyList: the command manager passed
 * to the constructor and a flag for hexadecimal number display. Both properties are read and
 * written through GetPropertyValue and SetPropertyValue; only the flag can be set from outside.
 */
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;

namespace JaldaNex.LIN.InteractiveScheduler.View.Settings
{
    internal class ViewSettings : SerializablePropertyList, IViewSettings
    {
        public IInteractiveCommandManager CommandManager
        {
            get { return GetPropertyValue<IInteractiveCommandManager>(); }
            private set { SetPropertyValue(value); }
        }

        public bool HexadecimalNumberDisplay
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        public ViewSettings(IInteractiveCommandManager commandManager)
        {
            CommandManager = commandManager;
        }
    }
}
