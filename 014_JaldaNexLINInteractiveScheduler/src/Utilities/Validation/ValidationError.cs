/*
 * Holds one validation finding as a severity and message pair, set only by its constructors, with
 * the message-only constructor defaulting severity to Error.
 */
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Validation
{
    internal struct ValidationError : IValidationError
    {
        public ErrorSeverity Severity { get; private set; }

        public string Message { get; private set; }

        /// <summary>
        /// Chains to this() so the struct's backing fields are assigned before the property setters
        /// run, which older C# compilers require.
        /// </summary>
        public ValidationError(ErrorSeverity severity, string message)
            : this()
        {
            Severity = severity;
            Message = message;
        }

        public ValidationError(string message)
            : this(ErrorSeverity.Error, message)
        {

        }
    }
}
