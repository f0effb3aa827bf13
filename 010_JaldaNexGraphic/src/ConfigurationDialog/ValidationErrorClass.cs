namespace JaldaNex.Graphic.ConfigurationDialog
{
    /// <summary>
    /// Validation error class.
    /// </summary>
    public static class ValidationErrorClass
    {
        /// <summary>
        /// Format error on the graphic's values for user interface.
        /// </summary>
        public static uint FormatError = 0;

        /// <summary>
        /// Local model error on graphic's values for user interface.
        /// </summary>
        public static uint LocalModelError = 1;

        /// <summary>
        /// Local model Warning on the value for user interface.
        /// </summary>
        public static uint LocalModelWarning = 2;
    }
}
