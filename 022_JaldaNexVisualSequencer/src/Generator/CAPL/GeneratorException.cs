using System;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
    /// <summary>
    /// Raised by a step worker when a step cannot be turned into script code.
    /// </summary>
    public class GeneratorException : Exception
    {
        /// <summary>
        /// Creates the exception with the reason shown to the user.
        /// </summary>
        public GeneratorException(string message)
            : base(message)
        {
        }
    }
}
