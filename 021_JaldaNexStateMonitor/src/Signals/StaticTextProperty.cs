/*
 * A configuration row that displays fixed text. It stores a group, a display name and the text,
 * and Value always returns that text.
 */
using System.Windows;

namespace JaldaNex.StateMonitor.Signals
{
    internal class StaticTextProperty : ObjectConfigurationProperty
    {
        private string mValue;

        public StaticTextProperty(string group, string displayName, string text, ObjectConfigurationPresenterBase owner)
            : base(string.Empty, owner)
        {
            this.mAttribute = displayName;
            this.mGroup = group;
            this.mValue = text;
        }

        public override object Value
        {
            get
            {
                return mValue;
            }
            // Assignments are discarded without a change notification, so the row keeps its
            // constructed text.
            set
            {
            }
        }
    }
}
