namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Describes the severity of an issue of the <seealso cref="Issue"/>
    /// </summary>
    public enum Severity
    {
        /// <summary>
        /// Warning is 0, so a default-initialized severity is a warning, not an error.
        /// </summary>
        Warning,

        Error
    }
}
