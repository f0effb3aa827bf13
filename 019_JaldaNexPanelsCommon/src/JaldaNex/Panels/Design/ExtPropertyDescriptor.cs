/*
 * Adapts one plugin control setting to the PropertyDescriptor model so a property grid can show
 * and edit it. Every member reads or writes the wrapped setting. The component argument the grid
 * passes is never consulted, so the value always lives in the setting itself.
 */
using System;
using System.ComponentModel;

namespace JaldaNex.Panels.Design
{
    /// <summary>
    /// The property grid entry of one plugin control setting: name, label, category, read-only
    /// and visible flags come from the setting, the value is read and written through it.
    /// </summary>
    public class ExtPropertyDescriptor : PropertyDescriptor
    {
        private readonly ExtPanelControlProperty mProperty;

        public ExtPropertyDescriptor(ref ExtPanelControlProperty property, Attribute[] attributes)
            : base(property.Name, attributes)
        {
            mProperty = property;
        }

        public override string DisplayName
        {
            get { return mProperty.DisplayName; }
        }

        public override string Category
        {
            // A null or empty category falls back to the one the base descriptor takes from the
            // attributes passed to the constructor.
            get { return string.IsNullOrEmpty(mProperty.Category) ? base.Category : mProperty.Category; }
        }

        public override bool IsBrowsable
        {
            get { return mProperty.Visible; }
        }

        public override Type ComponentType
        {
            get { return typeof(ExtPanelControlProperty); }
        }

        public override bool IsReadOnly
        {
            get { return mProperty.ReadOnly; }
        }

        public override Type PropertyType
        {
            // The type follows the runtime type of the current value, so the grid picks its editor
            // from the value. With a null value the grid sees object.
            get { return mProperty.Value != null ? mProperty.Value.GetType() : typeof(object); }
        }

        public override bool CanResetValue(object component)
        {
            // Reset is never offered, and ShouldSerializeValue returning false means the grid
            // never shows the value as changed.
            return false;
        }

        public override object GetValue(object component)
        {
            return mProperty.Value;
        }

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object component, object value)
        {
            mProperty.Value = value;
            // Calls the handlers registered through AddValueChanged, so views bound to this
            // descriptor refresh after an edit.
            OnValueChanged(component, EventArgs.Empty);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
}
