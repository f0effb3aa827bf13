/*
 * Narrows the expandable property view of an object that implements IPropertyList to the property
 * names it reports as browsable, and wraps each kept descriptor in a
 * PropertyListPropertyDescriptor; any other value gets the base descriptors unchanged.
 */
using System;
using System.Linq;
using System.Reflection;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using System.ComponentModel;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.TypeConverters
{
    internal class ExpandablePropertyListObjectConverter : ExpandableObjectConverter
    {
        /// <inheritdoc/>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
            object value, Attribute[] attributes)
        {
            var basePropertyDescriptors = base.GetProperties(context, value, attributes);
            var propertyList = value as IPropertyList;
            if (propertyList == null)
            {
                return basePropertyDescriptors; /* prefer to provide what base.GetProperties returned */
            }

            var namesOfBrowsableProperties = propertyList.GetNamesOfBrowsableProperties();
            // The context is passed on as the wrapper's service provider, and base properties
            // whose names are missing from the browsable list are dropped.
            var modifiedPropertyDescriptors = basePropertyDescriptors
                .Cast<PropertyDescriptor>()
                .Where(d => namesOfBrowsableProperties.Contains(d.Name))
                .Select(d => new PropertyListPropertyDescriptor(context, propertyList, d))
                .ToArray();
            return new PropertyDescriptorCollection(modifiedPropertyDescriptors);
        }
    }
}
