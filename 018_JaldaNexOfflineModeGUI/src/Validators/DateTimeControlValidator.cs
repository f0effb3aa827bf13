namespace JaldaNex.OfflineMode.GUI.Validators
{
    /// <summary>
    /// Checks a date/time control: the control reports the text of its input error, if any.
    /// </summary>
    internal class DateTimeControlValidator : IValueValidator<string>
    {
        public string Validate(string value)
        {
            return string.IsNullOrEmpty(value) ? null : value;
        }
    }
}
