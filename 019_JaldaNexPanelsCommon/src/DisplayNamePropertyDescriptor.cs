/*
 * Wraps a property descriptor so the property grid shows it under another caption. Type, read-only
 * flag, value access, reset and serialization all go to the wrapped descriptor, and so to the same
 * underlying property.
 */
using System;
using System.ComponentModel;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// A property shown in the property grid under another name.
    /// </summary>
    public class DisplayNamePropertyDescriptor : PropertyDescriptor
    {
        private readonly PropertyDescriptor mInner;
        private readonly string mDisplayName;

        /// <summary>
        /// The base constructor copies the wrapped descriptor's name and attributes, so only the
        /// caption differs.
        /// </summary>
        public DisplayNamePropertyDescriptor(PropertyDescriptor inner, string displayName)
            : base(inner)
        {
            mInner = inner;
            mDisplayName = displayName;
        }

        /// <summary>
        /// Name stays the wrapped one, so lookups by name still find this property.
        /// </summary>
        public override string DisplayName
        {
            get { return mDisplayName; }
        }

        public override Type ComponentType
        {
            get { return mInner.ComponentType; }
        }

        public override bool IsReadOnly
        {
            get { return mInner.IsReadOnly; }
        }

        public override Type PropertyType
        {
            get { return mInner.PropertyType; }
        }

        public override bool CanResetValue(object component)
        {
            return mInner.CanResetValue(component);
        }

        public override object GetValue(object component)
        {
            return mInner.GetValue(component);
        }

        public override void ResetValue(object component)
        {
            mInner.ResetValue(component);
        }

        public override void SetValue(object component, object value)
        {
            mInner.SetValue(component, value);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return mInner.ShouldSerializeValue(component);
        }
    }
}
