/*
 * Shows integer-valued properties in a property grid as decimal or as 0x-prefixed hexadecimal,
 * depending on view settings obtained from the context's service provider. Parsing is delegated
 * entirely to the default converter of the property's own type. Any conversion that is not
 * value-to-string goes to the destination type's default converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using JaldaNex.LIN.InteractiveScheduler.View.Settings;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.TypeConverters
{
    internal class DecHexTypeConverter : TypeConverter
    {
        /// <summary>
        /// The answer depends on the property type's own converter, so no PropertyDescriptor means
        /// no conversion is offered.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            //--- Make sure that an instance of the target property type (e.g. Int32) is created.
            if ((context == null) || (context.PropertyDescriptor == null) || (context.PropertyDescriptor.PropertyType == null))
                return false;

            //--- Make sure that the default type converter can convert strings.
            var typeConverter = TypeDescriptor.GetConverter(context.PropertyDescriptor.PropertyType);
            return typeConverter.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Input text is not interpreted here; whatever the property type's default converter
        /// accepts is what the user can type.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if ((context == null) || (context.PropertyDescriptor == null))
                throw new NotSupportedException();

            var typeConverter = TypeDescriptor.GetConverter(context.PropertyDescriptor.PropertyType);
            if (typeConverter == null)
                throw new NotSupportedException();

            //--- Forward conversion to default converter. Expects a Int32 value.
            return typeConverter.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only a null or value-type value headed for string is formatted here. Other
            // destinations, and reference-type values, go to the destination type's converter,
            // which requires a PropertyDescriptor.
            if ((destinationType != typeof(string)) || ((value != null) && (!value.GetType().IsValueType)))
            {
                if ((context == null) || (context.PropertyDescriptor == null))
                    throw new NotSupportedException();

                var typeConverter = TypeDescriptor.GetConverter(destinationType);
                return typeConverter.ConvertTo(context, culture, value, destinationType);
            }

            bool hexadecimalNumberDisplay;
            IViewSettings viewSettings;
            // Without a context, or without an IViewSettings service, display falls back to
            // decimal.
            if ((context != null) && ((viewSettings = context.GetService(typeof(IViewSettings)) as IViewSettings) != null))
                hexadecimalNumberDisplay = viewSettings.HexadecimalNumberDisplay;
            else
                hexadecimalNumberDisplay = false;

            // Example: 255 becomes "0xFF" when hexadecimal display is on, otherwise "255".
            return string.Format(culture, hexadecimalNumberDisplay ? "0x{0:X}" : "{0}", value);
        }
    }
}
