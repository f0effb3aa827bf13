// Stand-in for the host's type-library build framework (JaldaNex.TypeLibGenerator): the error a
// generator reports.
using System;

namespace JaldaNex.TypeLibGenerator
{
    /// <summary>
    /// A failure while generating or compiling a type library.
    /// </summary>
    public class GeneratorException : Exception
    {
        public GeneratorException(string message)
            : base(message)
        {
        }

        public GeneratorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
