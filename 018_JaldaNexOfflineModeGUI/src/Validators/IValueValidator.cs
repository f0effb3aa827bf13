namespace JaldaNex.OfflineMode.GUI.Validators
{
    /// <summary>
    /// Checks a value shown by a control.
    /// </summary>
    /// <typeparam name="T">The type of the value.</typeparam>
    internal interface IValueValidator<in T>
    {
        /// <summary>
        /// Returns the error text for the value, or null when the value is valid.
        /// </summary>
        string Validate(T value);
    }
}
