// The stand-ins' own helper (not a DevExpress type): a value written to a bound field, shared by the grid's view and the
// tree list's data.
using System;
using System.ComponentModel;

namespace DevExpress.Data
{
    internal static class FieldValue
    {
        /// <summary>A value of another type than the property's, converted to it (the property's converter, else IConvertible).</summary>
        internal static object ConvertTo(PropertyDescriptor property, object value)
        {
            if (value == null || property.PropertyType.IsInstanceOfType(value))
            {
                return value;
            }
            TypeConverter converter = property.Converter;
            return converter != null && converter.CanConvertFrom(value.GetType()) ? converter.ConvertFrom(value) : Convert.ChangeType(value, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
        }
    }
}
