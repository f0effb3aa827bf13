using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using JaldaNex.LIN.InteractiveScheduler.Properties;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.TypeConverters
{
    /// <summary>
    /// A <see cref="TypeConverter"/> for enumerations that supports localizing the
    /// enumeration items.
    /// </summary>
    /// <typeparam name="T">The enumeration type.</typeparam>
    /// <remarks>
    /// This is intended to be used for enumeration values presented to the user (for enabling global
    /// localization accross the values). If the enumeration value can appear in data read from bus systems,
    /// consider to use a rather generic <see cref="EnumConverter"/>. The reason is that the same
    /// Interaction Layer setup may be used for e.g. Germany and USA and have a different localization. As
    /// long as the keyboard button combinations use and "ö" and "+" respectively, this is still working
    /// fine. The data interpreted from the bus systems shall not change depending on this.
    /// </remarks>
    internal class LocalizableEnumTypeConverter<T> : TypeConverter where T : struct
    {
        /// <summary>
        /// A mapping to provide the string values from the enumeration values (taking
        /// translations into account).
        /// </summary>
        /// <value>The key is the enumeration value from the actual enumeration. The value
        /// is the string representation of the enumeration value (not necessarily the same
        /// as provided with <c>ToString()</c>).</value>
        private readonly Dictionary<T, string> mValueTranslations;

        /// <summary>
        /// The actually provided collection for the <see cref="GetStandardValues"/> method.
        /// </summary>
        /// <value>As we return always the same collection, we can as well instantiate it right
        /// from the constructor. The <see cref="StandardValuesCollection"/> instance is
        /// immutable.</value>
        private readonly StandardValuesCollection mStandardValueCollection;

        /// <summary>
        /// Initializes a new instance of <see cref="LocalizableEnumTypeConverter{T}"/>.
        /// </summary>
        public LocalizableEnumTypeConverter()
        {
            // Only enumerations are supported, because the constructor relies on Enum.GetValues
            // and the lookup keys are built from enum member names. The "where T : struct"
            // constraint alone does not enforce this.
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("The generic parameter must be an enumeration type.");
            }
            // The same collection instance is handed out by every GetStandardValues call. Its
            // order is the order of Enum.GetValues.
            mStandardValueCollection = new StandardValuesCollection(Enum.GetValues(typeof(T)));
            mValueTranslations = new Dictionary<T, string>();
            // A resource key is built as "<TypeName>_<MemberName>". For example, Mode.Auto looks
            // up "Mode_Auto". A missing or blank resource shows that key itself in the grid.
            foreach (T value in mStandardValueCollection)
            {
                /* get the translation from resources */
                var resourceLookupKey = string.Format("{0}_{1}", typeof(T).Name, value.ToString());
                // The texts are read once, using the culture in effect when the converter is
                // constructed. A later change of Resources.Culture is not reflected in this
                // instance.
                var translatedValueText = Resources.ResourceManager.GetString(
                    resourceLookupKey, Resources.Culture);
                // Enum.GetValues yields one entry per member, so members that are aliases of one
                // value repeat that value. The indexer below keeps a single key per value.
                if (string.IsNullOrWhiteSpace(translatedValueText))
                {
                    translatedValueText = resourceLookupKey; /* fallback */
                }

                /* map enum value to translation */
                mValueTranslations[value] = translatedValueText;
            }
        }

        /// <inheritdoc />
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return (destinationType == typeof(string));
        }

        /// <inheritdoc />
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
            object value, Type destinationType)
        {
            if (destinationType == typeof(string)
                && (value != null))
            {
                T enumValue;
                // The value is parsed back through its ToString text. A numeric value with no
                // named member also parses, but it has no dictionary entry, so the indexer below
                // would throw for it.
                if (Enum.TryParse(value.ToString(), out enumValue))
                {
                    return mValueTranslations[enumValue];
                }
            }
            // A null value, or a destination other than string, falls through to the default
            // TypeConverter behaviour.
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <inheritdoc />
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive means the grid offers only the listed enum values, and the user cannot
            // type free text.
            return true;
        }

        /// <inheritdoc />
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <inheritdoc />
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return mStandardValueCollection;
        }
    }
}
