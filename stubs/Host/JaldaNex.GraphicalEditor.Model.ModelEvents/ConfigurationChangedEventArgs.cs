// Stand-in for the maker's curve editor change notification (namespace JaldaNex.GraphicalEditor.Model.ModelEvents).
using System;

namespace JaldaNex.GraphicalEditor.Model.ModelEvents
{
    /// <summary>
    /// Tells what changed in a curve model.
    /// </summary>
    public class ConfigurationChangedEventArgs : EventArgs
    {
        public ConfigurationChangedEventArgs(ConfChangeTypes changeType)
        {
            ChangeType = changeType;
        }

        public ConfChangeTypes ChangeType { get; private set; }
    }
}
