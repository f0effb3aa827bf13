// Stand-in for the host's configuration client interface (namespace JaldaNex).
using System;

namespace JaldaNex
{
    /// <summary>
    /// A component whose state is saved with the configuration.
    /// </summary>
    public interface IConfigurationClient
    {
        /// <summary>
        /// Raised when the component's saved state has been changed.
        /// </summary>
        event EventHandler Modified;
    }
}
