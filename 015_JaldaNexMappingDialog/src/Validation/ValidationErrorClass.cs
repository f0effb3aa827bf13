using Vector.ValidationFramework;

namespace JaldaNex.MappingDialog.Validation
{
    /// <summary>
    /// Validation error classes used by the mapping validation
    /// </summary>
    internal class ValidationErrorClass
    {

        /// <summary>
        /// Returns a ValidationErrorClass like FormatError
        /// </summary>
        public static uint FormatError = 0;
        /// <summary>
        /// Returns a ValidationErrorClass like LocalModelError
        /// </summary>
        public static uint LocalModelError = 1;
        /// <summary>
        /// Returns a ValidationErrorClass like GlobalModelError
        /// </summary>
        public static uint GlobalModelError = 2;
        /// <summary>
        /// Returns a ValidationErrorClass like Warning
        /// </summary>
        public static uint Warning = 3;
    }
}
