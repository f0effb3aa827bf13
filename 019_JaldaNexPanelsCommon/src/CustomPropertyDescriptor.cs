using System;
using System.ComponentModel;
using System.Drawing;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// A property added at run time to a component's property list: it keeps its own value and
    /// raises the value-changed handlers when set.
    /// </summary>
    public class CustomPropertyDescriptor : PropertyDescriptor
    {
        private readonly Type mComponentType;
        private readonly Type mPropertyType;
        private object mValue;

        public CustomPropertyDescriptor(Type componentType, string name, Type propertyType, object value, Attribute[] attributes)
            : base(name, attributes)
        {
            mComponentType = componentType;
            mPropertyType = propertyType;
            mValue = value;
        }

        /// <summary>
        /// An image the property grid paints beside the value; null for none.
        /// </summary>
        public Image ValueImage { get; set; }

        public override Type ComponentType
        {
            get { return mComponentType; }
        }

        public override bool IsReadOnly
        {
            get { return Attributes.Contains(ReadOnlyAttribute.Yes); }
        }

        public override Type PropertyType
        {
            get { return mPropertyType; }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override object GetValue(object component)
        {
            return mValue;
        }

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object component, object value)
        {
            mValue = value;
            OnValueChanged(component, EventArgs.Empty);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
}
