/*
 * Property-change event data that also carries the value before the change, whether the event is a
 * child event, and whether the change modifies the configuration. All three are fixed at
 * construction and read-only afterwards.
 */
using System.ComponentModel;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Containers
{
    internal class ExtendedPropertyChangedEventArgs : PropertyChangedEventArgs
    {
        public object OldPropertyValue { get; private set; }

        public bool IsChildEvent { get; private set; }

        public bool ModifiesConfiguration { get; private set; }

        public ExtendedPropertyChangedEventArgs(string propertyName, object oldPropertyValue, bool isChildEvent, bool modifiesConfiguration) : base(propertyName)
        {
            OldPropertyValue = oldPropertyValue;
            IsChildEvent = isChildEvent;
            ModifiesConfiguration = modifiesConfiguration;
        }
    }
}
