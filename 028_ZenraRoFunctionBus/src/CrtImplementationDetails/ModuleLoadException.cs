namespace CrtImplementationDetails
{
    #region Using Directives

    using System;
    using System.Runtime.Serialization;

    #endregion

    #region ModuleLoadException

    /// <summary>
    /// This exception serves as a placeholder for a detailed exception that
    /// could not be thrown (e.g. because it was thrown by a C++ module when
    /// it failed to load).
    /// </summary>
    [Serializable]
    class ModuleLoadException : System.Exception
    {
        #region Consts

        /// <summary>
        /// Constant that identifies that this exception did not cause the
        /// failure by itself, but was the consequence of the primary module
        /// load exception.
        /// </summary>
        public const string Nested = "A nested exception occurred after the " +
            "primary exception that caused the C++ module to fail to load.\n";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleLoadException"/> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        protected ModuleLoadException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Nothing to do!
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleLoadException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public ModuleLoadException(string message, Exception innerException)
            :
            base(message, innerException)
        {
            // Nothing to do!
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleLoadException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public ModuleLoadException(string message)
            :
            base(message)
        {
            // Nothing to do!
        }

        #endregion
    }

    #endregion
}
