/*
 * List-change event data that can also carry the affected IPropertyList item; the item defaults to
 * null when only the change type and index are reported.
 */
using System.ComponentModel;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Containers
{
    internal class PropertyListContainerChangedEventArgs : ListChangedEventArgs
    {
        public IPropertyList ListItem { get; private set; }

        public PropertyListContainerChangedEventArgs(ListChangedType listChangedType, int newIndex, IPropertyList listItem = null) : base(listChangedType, newIndex)
        {
            ListItem = listItem;
        }
    }
}
