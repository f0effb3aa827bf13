using System;
using System.ComponentModel;
using System.Globalization;

namespace ZenraRo.BBGUI.SomeIP.Utilities.General
{
    /// <summary>
    /// Type converter of the combo box presenters shown in a property grid: the text of a
    /// presenter is its selected item; a chosen item (or its text) selects that item in the
    /// presenter the grid's context holds.
    /// </summary>
    internal class ComboBoxPresenterConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is ComboBoxPresenter)
            {
                return value.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || typeof(IComboBoxPresenterItem).IsAssignableFrom(sourceType) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            ComboBoxPresenter presenter = null;
            if (context != null && context.Instance != null && context.PropertyDescriptor != null)
            {
                presenter = context.PropertyDescriptor.GetValue(context.Instance) as ComboBoxPresenter;
            }
            if (presenter != null)
            {
                IComboBoxPresenterItem item = value as IComboBoxPresenterItem;
                if (item != null)
                {
                    presenter.SelectedItem = item;
                    return presenter;
                }
                string text = value as string;
                if (text != null)
                {
                    presenter.SetValue(text);
                    return presenter;
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
