/*
 * Extends the type description of one component with properties defined at run time.
 * CreateProperty builds each one for the component's type and keeps it in an ordered list.
 * GetProperties returns the parent descriptor's properties first, then the added ones that pass
 * the attribute filter, so a property grid or binding sees both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// The type descriptor of one component: its own properties plus the ones created here.
    /// </summary>
    public class DynamicCustomTypeDescriptor : CustomTypeDescriptor
    {
        private readonly object mComponent;
        private readonly List<CustomPropertyDescriptor> mProperties = new List<CustomPropertyDescriptor>();

        public DynamicCustomTypeDescriptor(ICustomTypeDescriptor parent, object component)
            : base(parent)
        {
            mComponent = component;
        }

        internal object Component
        {
            get { return mComponent; }
        }

        /// <summary>
        /// Adds a property with the given value and attributes (the index is where it goes; -1 at the end).
        /// </summary>
        public CustomPropertyDescriptor CreateProperty(string name, Type propertyType, object value, int index, Attribute[] attributes)
        {
            // The component's run-time type is used, so a null component throws here.
            CustomPropertyDescriptor property = new CustomPropertyDescriptor(mComponent.GetType(), name, propertyType, value, attributes);
            // An out-of-range index appends. For example, with two properties, -1 or 5 places the
            // new one third, while 1 inserts it before the current second.
            if (index < 0 || index > mProperties.Count)
            {
                mProperties.Add(property);
            }
            else
            {
                mProperties.Insert(index, property);
            }
            return property;
        }

        public CustomPropertyDescriptor GetProperty(string name)
        {
            // Returns the first match by exact name, or null if there is none. Names are not
            // checked for uniqueness on creation.
            return mProperties.Find(property => property.Name == name);
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            // No filter, so every added property is returned.
            return GetProperties(null);
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            List<PropertyDescriptor> properties = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor property in base.GetProperties(attributes))
            {
                properties.Add(property);
            }
            foreach (CustomPropertyDescriptor property in mProperties)
            {
                // With a filter, an added property is kept only if its attributes contain every
                // attribute given.
                if (attributes == null || property.Attributes.Contains(attributes))
                {
                    properties.Add(property);
                }
            }
            // Added properties are not merged with the parent's by name, so a shared name shows up
            // twice.
            return new PropertyDescriptorCollection(properties.ToArray());
        }
    }
}
