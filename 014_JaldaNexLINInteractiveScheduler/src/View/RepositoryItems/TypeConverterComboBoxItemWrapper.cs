using System.ComponentModel;

namespace JaldaNex.LIN.InteractiveScheduler.View.RepositoryItems
{
    /// <summary>
    /// The type converter combo box item encapsulates the combo box value and the type converter that should be used for displaying.
    /// </summary>
    /// <remarks>
    /// This object can be used to prevent localization problems as the value and the display name can be set independently.
    /// </remarks>
    internal class TypeConverterComboBoxItemWrapper
    {
        /// <summary>
        /// Gets the type converter.
        /// </summary>
        /// <value>
        /// The type converter.
        /// </value>
        public TypeConverter TypeConverter { get; private set; }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public object Value { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeConverterComboBoxItemWrapper"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="typeConverter">The type converter.</param>
        public TypeConverterComboBoxItemWrapper(object value, TypeConverter typeConverter)
        {
            Value = value;
            TypeConverter = typeConverter;
        }

        /// <summary>
        /// Gets the/a string representation of the item.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            if (TypeConverter == null)
            {
                // Without a converter the text falls back to the type name.
                return base.ToString();
            }

            // Display text follows the converter, so two values that convert to the same text look
            // identical.
            return TypeConverter.ConvertToString(Value);
        }
    }
}
